/*
 * A WinForms user control that edits how the clock looks: it picks a main skin file and one of its
 * sub designs, and sets the scale, the clock type, the corner width and the analog clock-face
 * parts. Init stores the Doc, the data doc and the main object, subscribes to the data doc's GUI
 * update event, fills the skin list, restores the saved indices and fills the clock-face combos;
 * the handlers and OnCreateControl read those fields, so Init has to run before the control is
 * shown. A skin choice goes through SelectDesign or the sub-design handler into doc.LoadSkin, and
 * then the color, property and font panels are refreshed. Scale and clock type are written
 * straight to the data doc, and face-part choices go to the clock face manager. Dispose undoes the
 * event subscription.
 */
namespace PrilaZo.Designer
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.IO;

	using PrilaZo;
	using PrilaZo.Designer.Modules;
	using PrilaZo.Uni;


	using PrilaZo.Design01;
	using PrilaZo.Design01.ScDesigns;

	using PrilaZo.InterfSc;
	using PrilaZo.InterfVd;

	using PrilaZo.ClockFacesComp.ClockFaces;

	internal class DesignPanel01 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label3;
		private SpecialCombo01 cbxSkins;
		private SpecialCombo01 cbxSubDesigns;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar trbScale;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdbClockTypeDigital;
		private System.Windows.Forms.RadioButton rdbClockTypeAnalog;
		private System.Windows.Forms.RadioButton rdbClockTypeAnaDigi;
		private PropertyPanel propertyPanel1;
		private FontPanel fontPanel1;
		private MyTrackBarInt01 trbCorner; 
		private ColorPanelUser colorPanelUser1;
		/// <summary>
		/// Holds the skin indices, corner width and color adjustments, and performs the actual skin
		/// load.
		/// </summary>
		private Doc doc;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.VScrollBar vSBDesigns;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbxMainPointers;
		private System.Windows.Forms.ComboBox cbxNumbers;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbxSecondPointer;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbxDecoration;
		private System.Windows.Forms.CheckBox cbxShowMinuteLine;
        /// <summary>
        /// Holds scale and clock type; its evUpdateGui event keeps this panel in step with edits
        /// made elsewhere.
        /// </summary>
        private IDataDoc ddoc;
        private IMain main;
        /// <summary>
        /// Cached in Init from the main object's combined clock; every clock-face combo and the
        /// minute-line box read and write through it.
        /// </summary>
        private IClockFaceManager clockFaceManager;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal DesignPanel01()
		{ 
			// This call is required by the Windows.Forms Designer.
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
            // Runs whether or not disposing is true. Removing a freshly built delegate works
            // because delegates compare by target and method, so the handler added in Init is
            // found.
            if (ddoc != null)
                ddoc.evUpdateGui -= new DelUpdateGui(ddoc_evUpdateGui);
			

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.cbxSkins = new PrilaZo.Uni.SpecialCombo01();
			this.colorPanelUser1 = new PrilaZo.Designer.ColorPanelUser();
			this.cbxSubDesigns = new PrilaZo.Uni.SpecialCombo01();
			this.label1 = new System.Windows.Forms.Label();
			this.trbScale = new System.Windows.Forms.TrackBar();
			this.lblScale = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdbClockTypeDigital = new System.Windows.Forms.RadioButton();
			this.rdbClockTypeAnalog = new System.Windows.Forms.RadioButton();
			this.rdbClockTypeAnaDigi = new System.Windows.Forms.RadioButton();
			this.propertyPanel1 = new PrilaZo.Designer.Modules.PropertyPanel();
			this.fontPanel1 = new PrilaZo.Designer.Modules.FontPanel();
			this.trbCorner = new PrilaZo.Uni.MyTrackBarInt01();
			this.btnClose = new System.Windows.Forms.Button();
			this.vSBDesigns = new System.Windows.Forms.VScrollBar();
			this.label4 = new System.Windows.Forms.Label();
			this.cbxMainPointers = new System.Windows.Forms.ComboBox();
			this.cbxNumbers = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbxSecondPointer = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cbxDecoration = new System.Windows.Forms.ComboBox();
			this.cbxShowMinuteLine = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.trbScale)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 36;
			this.label3.Text = "MainDesign:";
			// 
			// cbxSkins
			// 
			this.cbxSkins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSkins.Location = new System.Drawing.Point(86, 8);
			this.cbxSkins.MaxDropDownItems = 30;
			this.cbxSkins.Name = "cbxSkins";
			this.cbxSkins.Size = new System.Drawing.Size(346, 21);
			this.cbxSkins.TabIndex = 37;
			this.cbxSkins.SelectionChangeCommitted += new System.EventHandler(this.cbxSkins_SelectionChangeCommitted);
			// 
			// colorPanelUser1
			// 
			this.colorPanelUser1.Location = new System.Drawing.Point(2, 56);
			this.colorPanelUser1.Name = "colorPanelUser1";
			this.colorPanelUser1.Size = new System.Drawing.Size(286, 104);
			this.colorPanelUser1.TabIndex = 38;
			// 
			// cbxSubDesigns
			// 
			this.cbxSubDesigns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSubDesigns.Location = new System.Drawing.Point(86, 32);
			this.cbxSubDesigns.MaxDropDownItems = 20;
			this.cbxSubDesigns.Name = "cbxSubDesigns";
			this.cbxSubDesigns.Size = new System.Drawing.Size(346, 21);
			this.cbxSubDesigns.TabIndex = 37;
			this.cbxSubDesigns.SelectionChangeCommitted += new System.EventHandler(this.cbxSubDesigns_SelectionChangeCommitted);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 36;
			this.label1.Text = "Sub Design:";
			// 
			// trbScale
			// 
			this.trbScale.AutoSize = false;
			this.trbScale.Location = new System.Drawing.Point(72, 456);
			this.trbScale.Maximum = 1000;
			this.trbScale.Minimum = 50;
			this.trbScale.Name = "trbScale";
			this.trbScale.Size = new System.Drawing.Size(248, 16);
			this.trbScale.TabIndex = 39;
			this.trbScale.TickFrequency = 30;
			this.trbScale.Value = 100;
			this.trbScale.Scroll += new System.EventHandler(this.trbScale_Scroll);
			// 
			// lblScale
			// 
			this.lblScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblScale.Location = new System.Drawing.Point(328, 456);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(32, 16);
			this.lblScale.TabIndex = 40;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 456);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 41;
			this.label2.Text = "Scale:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdbClockTypeDigital);
			this.groupBox1.Controls.Add(this.rdbClockTypeAnalog);
			this.groupBox1.Controls.Add(this.rdbClockTypeAnaDigi);
			this.groupBox1.Location = new System.Drawing.Point(24, 400);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 48);
			this.groupBox1.TabIndex = 42;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Clock Type";
			// 
			// rdbClockTypeDigital
			// 
			this.rdbClockTypeDigital.Checked = true;
			this.rdbClockTypeDigital.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbClockTypeDigital.Location = new System.Drawing.Point(10, 16);
			this.rdbClockTypeDigital.Name = "rdbClockTypeDigital";
			this.rdbClockTypeDigital.Size = new System.Drawing.Size(56, 24);
			this.rdbClockTypeDigital.TabIndex = 0;
			this.rdbClockTypeDigital.TabStop = true;
			this.rdbClockTypeDigital.Text = "Digital";
			this.rdbClockTypeDigital.CheckedChanged += new System.EventHandler(this.rdbClockTypeDigital_CheckedChanged);
			// 
			// rdbClockTypeAnalog
			// 
			this.rdbClockTypeAnalog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbClockTypeAnalog.Location = new System.Drawing.Point(80, 16);
			this.rdbClockTypeAnalog.Name = "rdbClockTypeAnalog";
			this.rdbClockTypeAnalog.Size = new System.Drawing.Size(64, 24);
			this.rdbClockTypeAnalog.TabIndex = 0;
			this.rdbClockTypeAnalog.Text = "Analog";
			this.rdbClockTypeAnalog.CheckedChanged += new System.EventHandler(this.rdbClockTypeAnalog_CheckedChanged);
			// 
			// rdbClockTypeAnaDigi
			// 
			this.rdbClockTypeAnaDigi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbClockTypeAnaDigi.Location = new System.Drawing.Point(144, 16);
			this.rdbClockTypeAnaDigi.Name = "rdbClockTypeAnaDigi";
			this.rdbClockTypeAnaDigi.Size = new System.Drawing.Size(96, 24);
			this.rdbClockTypeAnaDigi.TabIndex = 0;
			this.rdbClockTypeAnaDigi.Text = "Analog Digital";
			this.rdbClockTypeAnaDigi.CheckedChanged += new System.EventHandler(this.rdbClockTypeAnaDigi_CheckedChanged);
			// 
			// propertyPanel1
			// 
			this.propertyPanel1.Location = new System.Drawing.Point(8, 168);
			this.propertyPanel1.Name = "propertyPanel1";
			this.propertyPanel1.Size = new System.Drawing.Size(304, 72);
			this.propertyPanel1.TabIndex = 43;
			// 
			// fontPanel1
			// 
			this.fontPanel1.Location = new System.Drawing.Point(0, 248);
			this.fontPanel1.Name = "fontPanel1";
			this.fontPanel1.Size = new System.Drawing.Size(320, 120);
			this.fontPanel1.TabIndex = 44;
			// 
			// trbCorner
			// 
			this.trbCorner.Location = new System.Drawing.Point(8, 368);
			this.trbCorner.Maximum = 120;
			this.trbCorner.Minimum = 0;
			this.trbCorner.Name = "trbCorner";
			this.trbCorner.Size = new System.Drawing.Size(296, 32);
			this.trbCorner.TabIndex = 45;
			this.trbCorner.TextStr = "Corner";
			this.trbCorner.TickFrequency = 10;
			this.trbCorner.Value = 0;
			this.trbCorner.evScroll += new System.EventHandler(this.trbCorner_evScroll);
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(368, 448);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 46;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// vSBDesigns
			// 
			this.vSBDesigns.LargeChange = 1;
			this.vSBDesigns.Location = new System.Drawing.Point(440, 8);
			this.vSBDesigns.Name = "vSBDesigns";
			this.vSBDesigns.Size = new System.Drawing.Size(17, 32);
			this.vSBDesigns.TabIndex = 47;
			this.vSBDesigns.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vSBDesigns_Scroll);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(328, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 49;
			this.label4.Text = "Main Pointers:";
			// 
			// cbxMainPointers
			// 
			this.cbxMainPointers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxMainPointers.Location = new System.Drawing.Point(328, 104);
			this.cbxMainPointers.Name = "cbxMainPointers";
			this.cbxMainPointers.Size = new System.Drawing.Size(128, 21);
			this.cbxMainPointers.TabIndex = 48;
			this.cbxMainPointers.SelectionChangeCommitted += new System.EventHandler(this.cbxMainPointers_SelectionChangeCommitted);
			// 
			// cbxNumbers
			// 
			this.cbxNumbers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxNumbers.Location = new System.Drawing.Point(328, 160);
			this.cbxNumbers.Name = "cbxNumbers";
			this.cbxNumbers.Size = new System.Drawing.Size(128, 21);
			this.cbxNumbers.TabIndex = 50;
			this.cbxNumbers.SelectionChangeCommitted += new System.EventHandler(this.cbxNumbers_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(328, 136);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 23);
			this.label5.TabIndex = 51;
			this.label5.Text = "clock face";
			// 
			// cbxSecondPointer
			// 
			this.cbxSecondPointer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSecondPointer.Location = new System.Drawing.Point(328, 224);
			this.cbxSecondPointer.Name = "cbxSecondPointer";
			this.cbxSecondPointer.Size = new System.Drawing.Size(128, 21);
			this.cbxSecondPointer.TabIndex = 52;
			this.cbxSecondPointer.SelectionChangeCommitted += new System.EventHandler(this.cbxSecondPointer_SelectionChangeCommitted);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(328, 200);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 23);
			this.label6.TabIndex = 53;
			this.label6.Text = "Second Pointer:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(328, 264);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 23);
			this.label7.TabIndex = 55;
			this.label7.Text = "Decoration:";
			// 
			// cbxDecoration
			// 
			this.cbxDecoration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDecoration.Location = new System.Drawing.Point(328, 288);
			this.cbxDecoration.Name = "cbxDecoration";
			this.cbxDecoration.Size = new System.Drawing.Size(128, 21);
			this.cbxDecoration.TabIndex = 54;
			this.cbxDecoration.SelectionChangeCommitted += new System.EventHandler(this.cbxDecoration_SelectionChangeCommitted);
			// 
			// cbxShowMinuteLine
			// 
			this.cbxShowMinuteLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbxShowMinuteLine.Location = new System.Drawing.Point(328, 328);
			this.cbxShowMinuteLine.Name = "cbxShowMinuteLine";
			this.cbxShowMinuteLine.Size = new System.Drawing.Size(120, 24);
			this.cbxShowMinuteLine.TabIndex = 56;
			this.cbxShowMinuteLine.Text = "Show Minute Lines";
			this.cbxShowMinuteLine.CheckedChanged += new System.EventHandler(this.cbxShowMinuteLine_CheckedChanged);
			// 
			// DesignPanel01
			// 
			this.Controls.Add(this.cbxShowMinuteLine);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cbxDecoration);
			this.Controls.Add(this.cbxSecondPointer);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cbxNumbers);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cbxMainPointers);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.vSBDesigns);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.fontPanel1);
			this.Controls.Add(this.cbxSubDesigns);
			this.Controls.Add(this.trbCorner);
			this.Controls.Add(this.propertyPanel1);
			this.Controls.Add(this.trbScale);
			this.Controls.Add(this.lblScale);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.colorPanelUser1);
			this.Controls.Add(this.cbxSkins);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "DesignPanel01";
			this.Size = new System.Drawing.Size(464, 480);
			((System.ComponentModel.ISupportInitialize)(this.trbScale)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        internal void Init(Doc doc, IDataDoc ddoc, IMain main)
        {
            this.main = main;
            this.doc = doc;
            this.ddoc = ddoc;

            clockFaceManager = main.CombinedClock.VisualDataManager.ClockFaceManager;

            ddoc.evUpdateGui += new DelUpdateGui(ddoc_evUpdateGui);

            colorPanelUser1.Init(doc);
            propertyPanel1.Init(doc);
            fontPanel1.Init(doc);

            // The list order sets the meaning of an index: item i in cbxSkins, scrollbar value i
            // and doc.CurrentDesignIndex i all refer to the same skin.
            ArrayList skinDescriptors = PrilaZo.Design01.ScDesigns.SkinScanner.GetMainDesignDescriptors(null);
            foreach (SkinDescr s in skinDescriptors)
            {
                cbxSkins.Items.Add(s);
            }
            // LargeChange is 1, so the scrollbar reaches its Maximum: with 5 skins, Maximum is 4
            // and values 0 to 4 map onto the five items.
            vSBDesigns.Maximum = skinDescriptors.Count - 1;

            int selDesignInd = -1;
            // The saved index is restored only when it lies inside the list, for example 3 with 5
            // skins. Setting SelectedIndex or Value in code raises neither
            // SelectionChangeCommitted nor Scroll, so no skin is reloaded here.
            if (doc.CurrentDesignIndex != -1 &&
                doc.CurrentDesignIndex < cbxSkins.Items.Count)
            {
                selDesignInd = cbxSkins.SelectedIndex = vSBDesigns.Value = doc.CurrentDesignIndex;
            }

            if (selDesignInd != -1)
            {
                SkinDescr sd = (SkinDescr)cbxSkins.SelectedItem;
                // A saved value of -1 falls back to the first sub design.
                int selSubDesignInd = doc.CurrentSubDesignIndex;
                if (selSubDesignInd == -1)
                    selSubDesignInd = 0;
                InitCbxSubDesigns(sd, selSubDesignInd);
            }
            UpdateScaleAndClockType();
            InitClockFaceCombos();
            
        }

        private void UpdateScaleAndClockType()
        {
            // Scale must lie between 0.5 and 10 so that the product stays in the 50 to 1000 range
            // the track bar accepts; a scale of 1.5 gives 150.
            trbScale.Value = (int)(ddoc.Scale * 100f);
            // The format drops a leading zero and trailing zeros: 1.5 shows "1.5", 1.25 shows
            // "1.25", and 0.5 shows ".5".
            lblScale.Text = ddoc.Scale.ToString("##.##", null);

            // Checking a button raises its CheckedChanged handler, which writes the same clock
            // type back to ddoc.
            switch (ddoc.ClockType)
            {
                case ClockType.Digital:
                    rdbClockTypeDigital.Checked = true;
                    break;
                case ClockType.Analog:
                    rdbClockTypeAnalog.Checked = true;
                    break;
                case ClockType.AnalogDigital:
                    rdbClockTypeAnaDigi.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// With resetColorValues true, brightness, contrast, gamma and saturation go back to 0,
        /// which is how a newly loaded skin starts. Nothing happens while no visual data is loaded.
        /// </summary>
        private void SetColorPanel(bool resetColorValues)
        {
            if (doc.VisualData == null)
                return;

            // Both the doc's visual data and the single-clock visual data of ScDoc are handed
            // over, so ScDoc must be set whenever VisualData is.
            colorPanelUser1.SetVisualDatas(doc.VisualData, doc.ScDoc.SingleClocks.ScClockVisualData);

            if (resetColorValues)
            {
                doc.Brightness = 0;
                doc.Contrast = 0;
                doc.Gamma = 0;
                doc.Saturation = 0;
            }

            colorPanelUser1.UpdateGui();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl ();
            // In the designer, Init never runs and doc is null, so the refresh is skipped.
            if(DesignMode)
                return;

            // Passes false so that color adjustments already in the doc survive when the control
            // is first shown.
            SetColorPanel(false);

            propertyPanel1.UpdateGui();
            fontPanel1.UpdateGui();
            UpdateTrbCornerWidth();
        }

        /// <summary>
        /// Deserializes the whole skin file. The custom binder takes part in resolving the
        /// serialized type names, and the result is cast to CombindClockSkins.
        /// </summary>
        internal CombindClockSkins LoadSkin(SkinDescr skinDescriptor)
        {
            Stream stream = File.Open(skinDescriptor.Path, FileMode.Open, FileAccess.Read);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SkinDataDeserializationBinder();
            CombindClockSkins skinData = (CombindClockSkins)formatter.Deserialize(stream);
            stream.Close();
            return skinData;
        }

        private void InitCbxSubDesigns(SkinDescr sd, int selSubDesignInd)
        {
            // The full skin file is read only to list its sub-design names.
            CombindClockSkins skinData = LoadSkin (sd);
            cbxSubDesigns.Items.Clear();
            foreach (ScDesign01 v in skinData.ScDesigns)
                cbxSubDesigns.Items.Add (v.Name);

            // An out-of-range saved index falls back to 0: asking for index 3 when there are 2 sub
            // designs selects the first.
            if (cbxSubDesigns.Items.Count == 0)
                cbxSubDesigns.SelectedIndex = -1;
            else if (selSubDesignInd >= cbxSubDesigns.Items.Count)
                cbxSubDesigns.SelectedIndex = 0;
            else
                cbxSubDesigns.SelectedIndex = selSubDesignInd;
        }

        private void cbxSkins_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Keeps the scrollbar on the same skin as the combo.
            if (cbxSkins.SelectedIndex != -1)
                vSBDesigns.Value = cbxSkins.SelectedIndex;

            SelectDesign();
        }

        /// <summary>
        /// A new main skin always starts at its first sub design and resets the color adjustments.
        /// </summary>
        private void SelectDesign()
        {
            if (cbxSkins.SelectedIndex == -1)
                return;

            SkinDescr sd = (SkinDescr)cbxSkins.SelectedItem;
            InitCbxSubDesigns (sd, 0);
            // If the skin has no sub designs, index -1 is passed on.
            doc.LoadSkin(sd, cbxSkins.SelectedIndex, cbxSubDesigns.SelectedIndex);

            SetColorPanel(true);
            propertyPanel1.UpdateGui();
            fontPanel1.UpdateGui();
            UpdateTrbCornerWidth();
        }

        /// <summary>
        /// Keeps the current main skin and loads only the chosen sub design, again resetting the
        /// color adjustments.
        /// </summary>
        private void cbxSubDesigns_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (cbxSkins.SelectedIndex == -1)
                return;

            if (cbxSubDesigns.SelectedIndex == -1)
                return;
            SkinDescr sd = (SkinDescr)cbxSkins.SelectedItem;
            doc.LoadSkin(sd, cbxSkins.SelectedIndex, cbxSubDesigns.SelectedIndex);

            SetColorPanel(true);
            propertyPanel1.UpdateGui();
            fontPanel1.UpdateGui();
            UpdateTrbCornerWidth();
        }

        private void trbScale_Scroll(object sender, System.EventArgs e)
        {
            // A track bar value of 150 becomes a scale of 1.5 and a label of "1.5".
            double d = ((double)trbScale.Value) / 100.0;
            lblScale.Text = d.ToString("##.##", null);
            ddoc.Scale = (float)d;
        }

        /// <summary>
        /// CheckedChanged fires on both the button being cleared and the one being set; the guard
        /// lets only the newly checked button write the type.
        /// </summary>
        private void rdbClockTypeDigital_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbClockTypeDigital.Checked)
                ddoc.ClockType = ClockType.Digital;
        }

        private void rdbClockTypeAnalog_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbClockTypeAnalog.Checked)
                ddoc.ClockType = ClockType.Analog;
        }

        private void rdbClockTypeAnaDigi_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbClockTypeAnaDigi.Checked)
                ddoc.ClockType = ClockType.AnalogDigital;
        }

        private void UpdateTrbCornerWidth()
        {
            trbCorner.Value = doc.CornerWidth;
        }

        private void trbCorner_evScroll(object sender, System.EventArgs e)
        {
            // The corner track bar runs from 0 to 120, so CornerWidth receives values in that
            // range.
            doc.CornerWidth = trbCorner.Value;
        }

        private void ddoc_evUpdateGui(object sender, UpdateIds updateId)
        {
            // Ignores events raised by this panel itself. Only dimension and font changes refresh
            // scale and clock type; other update ids leave the panel alone.
            if(sender == this)
                return;

            if (updateId == UpdateIds.DimensionChanged ||
                updateId == UpdateIds.FontChanged)
            {
                UpdateScaleAndClockType();
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            ParentForm.Close();
        }

        private void vSBDesigns_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // e.NewValue is the skin index. Setting SelectedIndex in code does not raise
            // SelectionChangeCommitted, so SelectDesign is called directly.
            int selDesignIndex = e.NewValue;
            cbxSkins.SelectedIndex = selDesignIndex;
            SelectDesign();
        }

        /// <summary>
        /// Each of the four lists follows the same steps: add the keys, select the first if any,
        /// then select the item whose text matches the manager's current key name,
        /// case-insensitively. When there is no match, the first item stays selected.
        /// </summary>
        private void InitClockFaceCombos()
        {
            IClockFaceDefinitions clockFaceDefinitions = clockFaceManager.LoadClockFaceDefinitions();

            // fragmentKeys
            foreach(IPartSelectionKey pKey in clockFaceDefinitions.FragmentKeys)
                cbxDecoration.Items.Add(pKey);
            if(cbxDecoration.Items.Count != 0)
                cbxDecoration.SelectedIndex = 0;
            string keyName = clockFaceManager.FragmentKey.Name;
            int foundIndex = cbxDecoration.FindStringExact(keyName);
            if(foundIndex != -1)
                cbxDecoration.SelectedIndex = foundIndex;

            // numbersKeys
            foreach(IPartSelectionKey pKey in clockFaceDefinitions.NumbersKeys)
                cbxNumbers.Items.Add(pKey);
            if(cbxNumbers.Items.Count != 0)
                cbxNumbers.SelectedIndex = 0;
            keyName = clockFaceManager.NumbersKey.Name;
            foundIndex = cbxNumbers.FindStringExact(keyName);
            if(foundIndex != -1)
                cbxNumbers.SelectedIndex = foundIndex;

            // mainPointerKeys
            foreach(IPartSelectionKey pKey in clockFaceDefinitions.MainPointerKeys)
                cbxMainPointers.Items.Add(pKey);
            if(cbxMainPointers.Items.Count != 0)
                cbxMainPointers.SelectedIndex = 0;
            keyName = clockFaceManager.MainPointersKey.Name;
            foundIndex = cbxMainPointers.FindStringExact(keyName);
            if(foundIndex != -1)
                cbxMainPointers.SelectedIndex = foundIndex;

            // secondPointerKeys
            foreach(IPartSelectionKey pKey in clockFaceDefinitions.SecondPointerKeys)
                cbxSecondPointer.Items.Add(pKey);
            if(cbxSecondPointer.Items.Count != 0)
                cbxSecondPointer.SelectedIndex = 0;
            keyName = clockFaceManager.SecondPointerKey.Name;
            foundIndex = cbxSecondPointer.FindStringExact(keyName);
            if(foundIndex != -1)
                cbxSecondPointer.SelectedIndex = foundIndex;
        
            // Setting Checked raises CheckedChanged, which writes the same value back to the
            // manager.
            cbxShowMinuteLine.Checked = clockFaceManager.ClockFace.Background.ShowMinutePoints;

        }

        private void cbxMainPointers_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Keys are compared by name, so choosing the entry that is already active does not
            // assign the key again.
            if(clockFaceManager.MainPointersKey.Name != ((IPartSelectionKey)cbxMainPointers.SelectedItem).Name)
                clockFaceManager.MainPointersKey = (IPartSelectionKey)cbxMainPointers.SelectedItem;
        }

        private void cbxNumbers_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if(clockFaceManager.NumbersKey.Name != ((IPartSelectionKey)cbxNumbers.SelectedItem).Name)
                clockFaceManager.NumbersKey = (IPartSelectionKey)cbxNumbers.SelectedItem;
        }

        private void cbxSecondPointer_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if(clockFaceManager.SecondPointerKey.Name != ((IPartSelectionKey)cbxSecondPointer.SelectedItem).Name)
                clockFaceManager.SecondPointerKey = (IPartSelectionKey)cbxSecondPointer.SelectedItem;
        }

        private void cbxDecoration_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if(clockFaceManager.FragmentKey.Name != ((IPartSelectionKey)cbxDecoration.SelectedItem).Name)
                clockFaceManager.FragmentKey = (IPartSelectionKey)cbxDecoration.SelectedItem;
        }

        private void cbxShowMinuteLine_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unlike the combos, this writes on every change without a comparison.
            clockFaceManager.ClockFace.Background.ShowMinutePoints = cbxShowMinuteLine.Checked;
        }


    }
}
