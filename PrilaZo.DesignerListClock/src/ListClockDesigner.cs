using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PrilaZo.InterfSc;

namespace PrilaZo.DesignerListClock
{
	/// <summary>
	/// Modeless settings dialog of the list clock: a property grid over the grid's and the form's
	/// design, and the order of the grid's columns. Every change goes to the list clock at once;
	/// the owner saves its design document when it closes. Call Init before Show.
	/// </summary>
	public class ListClockDesigner : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage01;
		private System.Windows.Forms.TabPage tabPage02;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.ListBox lbxColumns;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;

		private IGridClock gridClock;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ListClockDesigner()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage01 = new System.Windows.Forms.TabPage();
			this.tabPage02 = new System.Windows.Forms.TabPage();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.lbxColumns = new System.Windows.Forms.ListBox();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage01.SuspendLayout();
			this.tabPage02.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage01);
			this.tabControl1.Controls.Add(this.tabPage02);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(312, 430);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage01
			// 
			this.tabPage01.Controls.Add(this.propertyGrid1);
			this.tabPage01.Location = new System.Drawing.Point(4, 22);
			this.tabPage01.Name = "tabPage01";
			this.tabPage01.Size = new System.Drawing.Size(304, 404);
			this.tabPage01.TabIndex = 0;
			this.tabPage01.Text = "Design";
			// 
			// tabPage02
			// 
			this.tabPage02.Controls.Add(this.lbxColumns);
			this.tabPage02.Controls.Add(this.btnUp);
			this.tabPage02.Controls.Add(this.btnDown);
			this.tabPage02.Location = new System.Drawing.Point(4, 22);
			this.tabPage02.Name = "tabPage02";
			this.tabPage02.Size = new System.Drawing.Size(304, 404);
			this.tabPage02.TabIndex = 1;
			this.tabPage02.Text = "Columns";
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
			this.propertyGrid1.Size = new System.Drawing.Size(304, 404);
			this.propertyGrid1.TabIndex = 0;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ToolbarVisible = false;
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Control;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// lbxColumns
			// 
			this.lbxColumns.Location = new System.Drawing.Point(8, 8);
			this.lbxColumns.Name = "lbxColumns";
			this.lbxColumns.Size = new System.Drawing.Size(200, 381);
			this.lbxColumns.TabIndex = 0;
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(216, 8);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(80, 23);
			this.btnUp.TabIndex = 1;
			this.btnUp.Text = "Up";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(216, 40);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(80, 23);
			this.btnDown.TabIndex = 2;
			this.btnDown.Text = "Down";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// ListClockDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 430);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ListClockDesigner";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Settings";
			this.tabControl1.ResumeLayout(false);
			this.tabPage01.ResumeLayout(false);
			this.tabPage02.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The first and third argument are usually one object, the list clock's design document;
		/// it passes every value on to the grid and the form. The grid clock gives and takes the
		/// column order.
		/// </summary>
		public void Init(IGridClockDesign gridClockDesign, IGridClock gridClock, IGridClockFormDesign gridClockFormDesign)
		{
			this.gridClock = gridClock;

			propertyGrid1.SelectedObjects = new object[] { new PropertyWrapper(gridClockDesign, gridClockFormDesign) };

			lbxColumns.Items.Clear();
			foreach (string mappingName in gridClock.ColStylesMappingNames)
				lbxColumns.Items.Add(mappingName);
			if (lbxColumns.Items.Count > 0)
				lbxColumns.SelectedIndex = 0;
		}

		#region Columns

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			MoveColumn(-1);
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			MoveColumn(1);
		}

		/// <summary>
		/// Moves the selected column one place and hands the whole new order to the grid, so the
		/// names keep their form (a leading "_" included) and no column is dropped.
		/// </summary>
		private void MoveColumn(int dir)
		{
			int i = lbxColumns.SelectedIndex;
			int j = i + dir;
			if (i < 0 || j < 0 || j >= lbxColumns.Items.Count)
				return;

			object item = lbxColumns.Items[i];
			lbxColumns.Items.RemoveAt(i);
			lbxColumns.Items.Insert(j, item);
			lbxColumns.SelectedIndex = j;

			string[] names = new string[lbxColumns.Items.Count];
			lbxColumns.Items.CopyTo(names, 0);
			gridClock.SetColStyles(names);
		}

		#endregion

		#region Events

		private EventHandler dsnDlgClosed = null;
		protected override void OnClosed(EventArgs e){
			base.OnClosed (e);
			if (dsnDlgClosed != null) dsnDlgClosed(this, System.EventArgs.Empty);
		}
		public event EventHandler evDsnDlgClosed	{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				dsnDlgClosed += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				dsnDlgClosed -= value;
			}
		}

		#endregion

		/// <summary>
		/// Flattens the grid design and the form design into one object for the property grid.
		/// The property names become the row labels and the Category attribute groups them.
		/// Nothing is copied: each getter and setter goes straight to the wrapped objects, so grid
		/// edits reach the list clock at once.
		/// </summary>
		private class PropertyWrapper
		{
			private IGridClockDesign gridClockDesign;
			private IGridClockFormDesign gridClockFormDesign;


			internal PropertyWrapper(IGridClockDesign gridClockDesign, IGridClockFormDesign gridClockFormDesign)
			{
				this.gridClockDesign = gridClockDesign;
				this.gridClockFormDesign = gridClockFormDesign;
			}

			[CategoryAttribute("Colors")]
			public Color Back_Color
			{
				get { return gridClockDesign.ClockBackColor; }
				set { gridClockDesign.ClockBackColor = value; }
			}

			[CategoryAttribute("Colors")]
			public Color Alternating_Back_Color
			{
				get { return gridClockDesign.ClockAlternatingBackColor; }
				set { gridClockDesign.ClockAlternatingBackColor = value; }
			}

			[CategoryAttribute("Colors")]
			public Color Fore_Color
			{
				get { return gridClockDesign.ClockForeColor; }
				set { gridClockDesign.ClockForeColor = value; }
			}

			[CategoryAttribute("Colors")]
			public Color Selection_Back_Color
			{
				get { return gridClockDesign.ClockSelectionBackColor; }
				set { gridClockDesign.ClockSelectionBackColor = value; }
			}

			[CategoryAttribute("Colors")]
			public Color Selection_Fore_Color
			{
				get { return gridClockDesign.ClockSelectionForeColor; }
				set { gridClockDesign.ClockSelectionForeColor = value; }
			}

			/// <summary>
			/// The empty area of the grid below the last row.
			/// </summary>
			[CategoryAttribute("Colors")]
			public Color Grid_Background_Color
			{
				get { return gridClockDesign.ClockBackgroundColor; }
				set { gridClockDesign.ClockBackgroundColor = value; }
			}

			/// <summary>
			/// The frame of the window around the grid.
			/// </summary>
			[CategoryAttribute("Colors")]
			public Color Form_Background_Color
			{
				get { return gridClockFormDesign.ClockBackgroundColor; }
				set { gridClockFormDesign.ClockBackgroundColor = value; }
			}

			// Mono's PropertyGrid leaves out a category named "Font"
			[CategoryAttribute("Fonts")]
			public Font Font
			{
				get { return gridClockDesign.ClockFont; }
				set { gridClockDesign.ClockFont = value; }
			}

			[CategoryAttribute("Grid")]
			public Color Line_Color
			{
				get { return gridClockDesign.ClockLineColor; }
				set { gridClockDesign.ClockLineColor = value; }
			}

			[CategoryAttribute("Grid")]
			public DataGridLineStyle Line_Style
			{
				get { return gridClockDesign.ClockGridLineStyle; }
				set { gridClockDesign.ClockGridLineStyle = value; }
			}

			[CategoryAttribute("Grid")]
			public BorderStyle Border_Style
			{
				get { return gridClockDesign.ClockBorderStyle; }
				set { gridClockDesign.ClockBorderStyle = value; }
			}

			[CategoryAttribute("Grid")]
			public bool Row_Header_Visible
			{
				get { return gridClockDesign.ClockRowHeaderVisible; }
				set { gridClockDesign.ClockRowHeaderVisible = value; }
			}

			[CategoryAttribute("Grid")]
			public bool Show_Line_Marker
			{
				get { return gridClockDesign.ShowLineMarker; }
				set { gridClockDesign.ShowLineMarker = value; }
			}

			[CategoryAttribute("Header")]
			public bool Column_Header_Visible
			{
				get { return gridClockDesign.ClockColumnHeaderVisible; }
				set { gridClockDesign.ClockColumnHeaderVisible = value; }
			}

			[CategoryAttribute("Header")]
			public Color Header_Back_Color
			{
				get { return gridClockDesign.ClockHeaderBackColor; }
				set { gridClockDesign.ClockHeaderBackColor = value; }
			}

			[CategoryAttribute("Header")]
			public Color Header_Fore_Color
			{
				get { return gridClockDesign.ClockHeaderForeColor; }
				set { gridClockDesign.ClockHeaderForeColor = value; }
			}

			[CategoryAttribute("Caption")]
			public bool Caption_Visible
			{
				get { return gridClockDesign.ClockCaptionVisible; }
				set { gridClockDesign.ClockCaptionVisible = value; }
			}

			[CategoryAttribute("Caption")]
			public string Caption_Text
			{
				get { return gridClockDesign.ClockCaptionText; }
				set { gridClockDesign.ClockCaptionText = value; }
			}

			[CategoryAttribute("Caption")]
			public Font Caption_Font
			{
				get { return gridClockDesign.ClockCaptionFont; }
				set { gridClockDesign.ClockCaptionFont = value; }
			}

			[CategoryAttribute("Caption")]
			public Color Caption_Back_Color
			{
				get { return gridClockDesign.ClockCaptionBackColor; }
				set { gridClockDesign.ClockCaptionBackColor = value; }
			}

			[CategoryAttribute("Caption")]
			public Color Caption_Fore_Color
			{
				get { return gridClockDesign.ClockCaptionForeColor; }
				set { gridClockDesign.ClockCaptionForeColor = value; }
			}
		}
	}
}
