/*
 * Shows color and border settings of the clock's visual data in a PropertyGrid. Init keeps the
 * document's ScDoc, and UpdateGui builds one PropertyWrapper over six visual data objects from
 * SingleClocks and hands it to the grid. The grid lists the wrapper's public properties, grouped
 * by their Category attribute. Each wrapper property reads and writes one member of one visual
 * data object, so an edit in the grid goes straight into the document.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.Designer.Modules
{
    internal class PropertyPanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.PropertyGrid propertyGrid1;

        /// <summary>
        /// Set by Init; InitPropWrapper dereferences it, so Init must come first.
        /// </summary>
        private ScSubDoc doc;

        private System.ComponentModel.Container components = null;


        internal PropertyPanel()
        {
            InitializeComponent();
        }


        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.HelpVisible = false;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(208, 120);
			this.propertyGrid1.TabIndex = 26;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ToolbarVisible = false;
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Control;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// PropertyPanel
			// 
			this.Controls.Add(this.propertyGrid1);
			this.Name = "PropertyPanel";
			this.Size = new System.Drawing.Size(208, 120);
			this.ResumeLayout(false);
		}
        #endregion


        /// <summary>
        /// Keeps only the ScDoc part of the given Doc and fills the grid from it.
        /// </summary>
        internal void Init(Doc doc)
        {
            this.doc = doc.ScDoc;
            UpdateGui();
        }

        internal void UpdateGui()
        {
            InitPropWrapper();
        }


        /// <summary>
        /// The wrapper holds the visual data objects read at this moment, so if SingleClocks later
        /// returns different objects, the grid keeps editing the old ones until UpdateGui runs
        /// again. The six arguments must follow the constructor's parameter order, because the
        /// wrapper's fields are assigned by position.
        /// </summary>
        private void InitPropWrapper()
        {
            object[] ar = { 
                new PropertyWrapper(doc.SingleClocks.ScClockVisualData, 
                doc.SingleClocks.ScDigiVisualData, doc.SingleClocks.ScDateVisualData,
                doc.SingleClocks.ScCityVisualData, doc.SingleClocks.ScAmPmVisualData,
                doc.SingleClocks.ScAnaVisualData) };
            propertyGrid1.SelectedObjects = ar;
        }


        /// <summary>
        /// Flattens chosen members of six visual data objects into one object, so the grid shows
        /// one list whose row labels are these property names.
        /// </summary>
        private class PropertyWrapper
        {
            private PrilaZo.InterfVd.IVisualData clockVisualData;
            private PrilaZo.InterfVd.IVisualData digiVisualData;
            private PrilaZo.InterfVd.IVisualData dateVisualData;
            private PrilaZo.InterfVd.IVisualData cityVisualData;
            private PrilaZo.InterfVd.IVisualData amPmVisualData;
            private PrilaZo.InterfVd.IVisualData anaVisualData;


            internal PropertyWrapper(
                    PrilaZo.InterfVd.IVisualData clockVisualData,
                    PrilaZo.InterfVd.IVisualData digiVisualData,
                    PrilaZo.InterfVd.IVisualData dateVisualData,
                    PrilaZo.InterfVd.IVisualData cityVisualData,
                    PrilaZo.InterfVd.IVisualData amPmVisualData,
                    PrilaZo.InterfVd.IVisualData anaVisualData)
            {
                this.clockVisualData = clockVisualData;
                this.digiVisualData = digiVisualData;
                this.dateVisualData = dateVisualData;
                this.cityVisualData = cityVisualData;
                this.amPmVisualData = amPmVisualData;
                this.anaVisualData = anaVisualData;
            }

            /// <summary>
            /// Colors category: the foreground colors of time, location, date and AM/PM, plus the
            /// hand and second-hand colors taken from anaVisualData.
            /// </summary>
            [CategoryAttribute("Colors")]
            public Color Time_ForeColor
            {
                get { return digiVisualData.ForeColor; }
                set { digiVisualData.ForeColor = value; }
            }

            [CategoryAttribute("Colors")]
            public Color Location_ForeColor
            {
                get { return cityVisualData.ForeColor; }
                set { cityVisualData.ForeColor = value; }
            }

            [CategoryAttribute("Colors")]
            public Color Date_ForeColor
            {
                get { return dateVisualData.ForeColor; }
                set { dateVisualData.ForeColor = value; }
            }

            [CategoryAttribute("Colors")]
            public Color Hand_Color
            {
                get { return anaVisualData.ForeColor; }
                set { anaVisualData.ForeColor = value; }
            }

            [CategoryAttribute("Colors")]
            public Color Seconed_Hand_Color
            {
                get { return anaVisualData.SecondForeColor; }
                set { anaVisualData.SecondForeColor = value; }
            }

            [CategoryAttribute("Colors")]
            public Color AmPm_Color
            {
                get { return amPmVisualData.ForeColor; }
                set { amPmVisualData.ForeColor = value; }
            }


            /// <summary>
            /// Border category: color and style both come from clockVisualData, the only one of the
            /// six that this wrapper reads border settings from.
            /// </summary>
            [CategoryAttribute("Border")]
            public Color Border_Color
            {
                get { return clockVisualData.BorderColor; }
                set { clockVisualData.BorderColor = value; }
            }

            [CategoryAttribute("Border")]
            public ButtonBorderStyle Border_Style
            {
                get { return clockVisualData.BorderStyle; }
                set { clockVisualData.BorderStyle = value; }
            }
        }
    }
}
