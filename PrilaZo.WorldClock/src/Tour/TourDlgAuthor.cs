/*
 * Runs a tour dialog that opens one graphic or list clock from data and design files picked in
 * four drop-down boxes, then applies scripted changes to that clock through button clicks. On load
 * it records which clocks the main form had open and closes them. It also loads the location
 * database and restores the last box selections. On close it reopens the recorded clocks and saves
 * the selections. Starting a clock stores its document and either the design manager (graphic) or
 * the grid design and table style (list) in fields, which the change buttons then read; closing
 * clears those fields and re-enables the start buttons and boxes. Several change buttons toggle
 * between a fixed value and a value saved in a field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using PrilaZo.CombinedClocks;
using PrilaZo.Uni;
using PrilaZo.TZones;
using PrilaZo.InterfSc;
using PrilaZo.OptionsComp01;
using PrilaZo.LocationDbComp01;
using PrilaZo.Designer;

namespace PrilaZo.WorldClock.Tour
{
	public partial class TourDlgAuthor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds designer-created components; Dispose releases them only when this is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by Init, which has to run before the form loads, because OnLoad, OnClosed and the
		/// start and close buttons all call through it.
		/// </summary>
		IMainForm mainForm;
		/// <summary>
		/// The clock window returned by the last start click, set back to null on close; handlers
		/// that reach CombinedClock through it need a clock to be open.
		/// </summary>
		IMain main;
		/// <summary>
		/// Document of the open clock, read and written by the size, frame, type, opacity and
		/// clocks-in-row buttons.
		/// </summary>
		IDataDoc dataDoc;
		/// <summary>
		/// Set only when a graphic clock starts; the design manager below is obtained from it and
		/// later closed through it.
		/// </summary>
		UserDesigner userDesigner;
		GraphicDesignExternManager graphicDesignExternManager;

		/// <summary>
		/// Set only when a list clock starts; the Country and reorder buttons edit its column
		/// styles.
		/// </summary>
		DataGridTableStyle gridTableStyle;

		/// <summary>
		/// True when the main form showed a graphic clock before the tour, so OnClosed shows it
		/// again.
		/// </summary>
		bool graphicClockWasOpend;
		private System.Windows.Forms.Button btnCloseGClock;
		private System.Windows.Forms.Button btnStartGClockExtra;
		private System.Windows.Forms.Button btnStartLClockExtra;
		private System.Windows.Forms.Button btnCloseLClock;
		private System.Windows.Forms.Button btnAddClock;
		private System.Windows.Forms.Button btnRemoveClock;
		private System.Windows.Forms.Button btnMoveClock;
		private System.Windows.Forms.Button btnChangeSize;
		private System.Windows.Forms.Button btnChangeFrameSize;
		private System.Windows.Forms.Button btnChangeAnaDigi;
		private System.Windows.Forms.Button btnChangeAnaSize;
		private System.Windows.Forms.Button btnChangeOpacity;
		private System.Windows.Forms.Button btnChangeClocksInRow;
		private System.Windows.Forms.Button btnChangeLocation01;
		private System.Windows.Forms.Button btnChangeLocation02;

		/// <summary>
		/// True when the main form showed a list clock before the tour, so OnClosed shows it again.
		/// </summary>
		bool listClockWasOpened;

		private System.Windows.Forms.Button btnDesign01;
		private System.Windows.Forms.Button btnDesign02;
		private System.Windows.Forms.Button btnDesign03;
		private System.Windows.Forms.Button btnChangeCityColor;
		private System.Windows.Forms.Button btnChangePointerColor;
		private System.Windows.Forms.Button btnChangeMainPointer;
		private System.Windows.Forms.Button btnChangeDeco;
		/// <summary>
		/// Filled in OnLoad; both Change Location buttons look up fixed keys in it.
		/// </summary>
		LocationDb locationDb;
		private System.Windows.Forms.Button btnChangeGridBackColor;
		private System.Windows.Forms.Button btnChangeGridAlternateColor;
		private System.Windows.Forms.Button btnChangeGridFontSize;
		private System.Windows.Forms.Button btnSetResetCountry;
		private System.Windows.Forms.Button btnReorderGridColumns;
		private System.Windows.Forms.Button btnSmallLarge;
		private System.Windows.Forms.ComboBox cbxGrData;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxLiData;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbxGrDesign;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxLiDesign;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Non-null only while a list clock is open, which is how btnChangeSize tells a list clock
		/// from a graphic one.
		/// </summary>
		IGridClockDesign gridClockDesign;

		/// <summary>
		/// These saved values are not reset when a clock closes, so a value saved from one clock is
		/// restored into the next clock started.
		/// </summary>
		float sizeOld = -1;
		Size listClockSizeOld = new Size(-1, -1);
		float frameSizeOld = -1;
		float anaSizeOld = -1;
		int opacityOld = -1;
		/// <summary>
		/// Starts at 0, so the first click moves it to 1 and sets clocksInRowSteps[1], which is 2
		/// clocks per line.
		/// </summary>
		int clocksInRowIndex;
		int[] clocksInRowSteps = new int[]{1, 2, 5, 10};
		/// <summary>
		/// These flags also survive a clock restart, so the next click continues from where the
		/// last clock left off.
		/// </summary>
		bool gridBackIsGray;
		bool gridAlternateIsGray;
		bool gridFontIsSmall;

		/// <summary>
		/// InitializeComponent leaves both close buttons disabled, so only the start buttons work
		/// at first.
		/// </summary>
		public TourDlgAuthor()
		{
			//
			// Required designer variables.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not during finalization.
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
			this.btnCloseGClock = new System.Windows.Forms.Button();
			this.btnStartGClockExtra = new System.Windows.Forms.Button();
			this.btnStartLClockExtra = new System.Windows.Forms.Button();
			this.btnCloseLClock = new System.Windows.Forms.Button();
			this.btnAddClock = new System.Windows.Forms.Button();
			this.btnRemoveClock = new System.Windows.Forms.Button();
			this.btnMoveClock = new System.Windows.Forms.Button();
			this.btnChangeSize = new System.Windows.Forms.Button();
			this.btnChangeFrameSize = new System.Windows.Forms.Button();
			this.btnChangeAnaDigi = new System.Windows.Forms.Button();
			this.btnChangeAnaSize = new System.Windows.Forms.Button();
			this.btnChangeOpacity = new System.Windows.Forms.Button();
			this.btnChangeClocksInRow = new System.Windows.Forms.Button();
			this.btnChangeLocation01 = new System.Windows.Forms.Button();
			this.btnChangeLocation02 = new System.Windows.Forms.Button();
			this.btnDesign01 = new System.Windows.Forms.Button();
			this.btnDesign02 = new System.Windows.Forms.Button();
			this.btnDesign03 = new System.Windows.Forms.Button();
			this.btnChangeCityColor = new System.Windows.Forms.Button();
			this.btnChangePointerColor = new System.Windows.Forms.Button();
			this.btnChangeMainPointer = new System.Windows.Forms.Button();
			this.btnChangeDeco = new System.Windows.Forms.Button();
			this.btnChangeGridBackColor = new System.Windows.Forms.Button();
			this.btnChangeGridAlternateColor = new System.Windows.Forms.Button();
			this.btnChangeGridFontSize = new System.Windows.Forms.Button();
			this.btnSetResetCountry = new System.Windows.Forms.Button();
			this.btnReorderGridColumns = new System.Windows.Forms.Button();
			this.btnSmallLarge = new System.Windows.Forms.Button();
			this.cbxGrData = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxLiData = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbxGrDesign = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxLiDesign = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCloseGClock
			// 
			this.btnCloseGClock.Enabled = false;
			this.btnCloseGClock.Location = new System.Drawing.Point(8, 152);
			this.btnCloseGClock.Name = "btnCloseGClock";
			this.btnCloseGClock.Size = new System.Drawing.Size(104, 23);
			this.btnCloseGClock.TabIndex = 8;
			this.btnCloseGClock.Text = "Close G Clock";
			this.btnCloseGClock.Click += new System.EventHandler(this.btnCloseGClock_Click);
			// 
			// btnStartGClockExtra
			// 
			this.btnStartGClockExtra.Location = new System.Drawing.Point(8, 120);
			this.btnStartGClockExtra.Name = "btnStartGClockExtra";
			this.btnStartGClockExtra.Size = new System.Drawing.Size(104, 23);
			this.btnStartGClockExtra.TabIndex = 6;
			this.btnStartGClockExtra.Text = "Start G Clock Extra";
			this.btnStartGClockExtra.Click += new System.EventHandler(this.btnStartGClockExtra_Click);
			// 
			// btnStartLClockExtra
			// 
			this.btnStartLClockExtra.Location = new System.Drawing.Point(120, 120);
			this.btnStartLClockExtra.Name = "btnStartLClockExtra";
			this.btnStartLClockExtra.Size = new System.Drawing.Size(104, 23);
			this.btnStartLClockExtra.TabIndex = 3;
			this.btnStartLClockExtra.Text = "Start L Clock Extra";
			this.btnStartLClockExtra.Click += new System.EventHandler(this.btnStartLClockExtra_Click);
			// 
			// btnCloseLClock
			// 
			this.btnCloseLClock.Enabled = false;
			this.btnCloseLClock.Location = new System.Drawing.Point(120, 152);
			this.btnCloseLClock.Name = "btnCloseLClock";
			this.btnCloseLClock.Size = new System.Drawing.Size(104, 23);
			this.btnCloseLClock.TabIndex = 5;
			this.btnCloseLClock.Text = "Close L Clock";
			this.btnCloseLClock.Click += new System.EventHandler(this.btnCloseLClock_Click);
			// 
			// btnAddClock
			// 
			this.btnAddClock.Location = new System.Drawing.Point(32, 224);
			this.btnAddClock.Name = "btnAddClock";
			this.btnAddClock.Size = new System.Drawing.Size(80, 23);
			this.btnAddClock.TabIndex = 10;
			this.btnAddClock.Text = "Add Clock";
			this.btnAddClock.Click += new System.EventHandler(this.btnAddClock_Click);
			// 
			// btnRemoveClock
			// 
			this.btnRemoveClock.Location = new System.Drawing.Point(32, 256);
			this.btnRemoveClock.Name = "btnRemoveClock";
			this.btnRemoveClock.Size = new System.Drawing.Size(88, 23);
			this.btnRemoveClock.TabIndex = 10;
			this.btnRemoveClock.Text = "Remove Clock";
			this.btnRemoveClock.Click += new System.EventHandler(this.btnRemoveClock_Click);
			// 
			// btnMoveClock
			// 
			this.btnMoveClock.Location = new System.Drawing.Point(32, 296);
			this.btnMoveClock.Name = "btnMoveClock";
			this.btnMoveClock.Size = new System.Drawing.Size(88, 23);
			this.btnMoveClock.TabIndex = 10;
			this.btnMoveClock.Text = "Move Clock";
			this.btnMoveClock.Click += new System.EventHandler(this.btnMoveClock_Click);
			// 
			// btnChangeSize
			// 
			this.btnChangeSize.Location = new System.Drawing.Point(176, 224);
			this.btnChangeSize.Name = "btnChangeSize";
			this.btnChangeSize.Size = new System.Drawing.Size(104, 23);
			this.btnChangeSize.TabIndex = 11;
			this.btnChangeSize.Text = "Change Size";
			this.btnChangeSize.Click += new System.EventHandler(this.btnChangeSize_Click);
			// 
			// btnChangeFrameSize
			// 
			this.btnChangeFrameSize.Location = new System.Drawing.Point(176, 256);
			this.btnChangeFrameSize.Name = "btnChangeFrameSize";
			this.btnChangeFrameSize.Size = new System.Drawing.Size(104, 23);
			this.btnChangeFrameSize.TabIndex = 11;
			this.btnChangeFrameSize.Text = "Change FrameSize";
			this.btnChangeFrameSize.Click += new System.EventHandler(this.btnChangeFrameSize_Click);
			// 
			// btnChangeAnaDigi
			// 
			this.btnChangeAnaDigi.Location = new System.Drawing.Point(176, 288);
			this.btnChangeAnaDigi.Name = "btnChangeAnaDigi";
			this.btnChangeAnaDigi.Size = new System.Drawing.Size(104, 23);
			this.btnChangeAnaDigi.TabIndex = 11;
			this.btnChangeAnaDigi.Text = "Change AnaDig";
			this.btnChangeAnaDigi.Click += new System.EventHandler(this.btnChangeAnaDigi_Click);
			// 
			// btnChangeAnaSize
			// 
			this.btnChangeAnaSize.Location = new System.Drawing.Point(176, 320);
			this.btnChangeAnaSize.Name = "btnChangeAnaSize";
			this.btnChangeAnaSize.Size = new System.Drawing.Size(104, 23);
			this.btnChangeAnaSize.TabIndex = 11;
			this.btnChangeAnaSize.Text = "Change AnaSize";
			this.btnChangeAnaSize.Click += new System.EventHandler(this.btnChangeAnaSize_Click);
			// 
			// btnChangeOpacity
			// 
			this.btnChangeOpacity.Location = new System.Drawing.Point(176, 352);
			this.btnChangeOpacity.Name = "btnChangeOpacity";
			this.btnChangeOpacity.Size = new System.Drawing.Size(104, 23);
			this.btnChangeOpacity.TabIndex = 11;
			this.btnChangeOpacity.Text = "Change Opacity";
			this.btnChangeOpacity.Click += new System.EventHandler(this.btnChangeOpacity_Click);
			// 
			// btnChangeClocksInRow
			// 
			this.btnChangeClocksInRow.Location = new System.Drawing.Point(176, 384);
			this.btnChangeClocksInRow.Name = "btnChangeClocksInRow";
			this.btnChangeClocksInRow.Size = new System.Drawing.Size(104, 23);
			this.btnChangeClocksInRow.TabIndex = 11;
			this.btnChangeClocksInRow.Text = "Change ClocksInRow";
			this.btnChangeClocksInRow.Click += new System.EventHandler(this.btnChangeClocksInRow_Click);
			// 
			// btnChangeLocation01
			// 
			this.btnChangeLocation01.Location = new System.Drawing.Point(296, 224);
			this.btnChangeLocation01.Name = "btnChangeLocation01";
			this.btnChangeLocation01.Size = new System.Drawing.Size(120, 23);
			this.btnChangeLocation01.TabIndex = 11;
			this.btnChangeLocation01.Text = "Change Location 01";
			this.btnChangeLocation01.Click += new System.EventHandler(this.btnChangeLocation01_Click);
			// 
			// btnChangeLocation02
			// 
			this.btnChangeLocation02.Location = new System.Drawing.Point(296, 256);
			this.btnChangeLocation02.Name = "btnChangeLocation02";
			this.btnChangeLocation02.Size = new System.Drawing.Size(120, 23);
			this.btnChangeLocation02.TabIndex = 11;
			this.btnChangeLocation02.Text = "Change Location02";
			this.btnChangeLocation02.Click += new System.EventHandler(this.btnChangeLocation02_Click);
			// 
			// btnDesign01
			// 
			this.btnDesign01.Location = new System.Drawing.Point(40, 424);
			this.btnDesign01.Name = "btnDesign01";
			this.btnDesign01.Size = new System.Drawing.Size(136, 23);
			this.btnDesign01.TabIndex = 12;
			this.btnDesign01.Text = "Design01";
			this.btnDesign01.Click += new System.EventHandler(this.btnDesign01_Click);
			// 
			// btnDesign02
			// 
			this.btnDesign02.Location = new System.Drawing.Point(40, 464);
			this.btnDesign02.Name = "btnDesign02";
			this.btnDesign02.Size = new System.Drawing.Size(136, 23);
			this.btnDesign02.TabIndex = 12;
			this.btnDesign02.Text = "Design02";
			this.btnDesign02.Click += new System.EventHandler(this.btnDesign02_Click);
			// 
			// btnDesign03
			// 
			this.btnDesign03.Location = new System.Drawing.Point(40, 504);
			this.btnDesign03.Name = "btnDesign03";
			this.btnDesign03.Size = new System.Drawing.Size(136, 23);
			this.btnDesign03.TabIndex = 12;
			this.btnDesign03.Text = "Design03";
			this.btnDesign03.Click += new System.EventHandler(this.btnDesign03_Click);
			// 
			// btnChangeCityColor
			// 
			this.btnChangeCityColor.Location = new System.Drawing.Point(192, 424);
			this.btnChangeCityColor.Name = "btnChangeCityColor";
			this.btnChangeCityColor.Size = new System.Drawing.Size(136, 23);
			this.btnChangeCityColor.TabIndex = 12;
			this.btnChangeCityColor.Text = "Change CityColor";
			this.btnChangeCityColor.Click += new System.EventHandler(this.btnChangeCityColor_Click);
			// 
			// btnChangePointerColor
			// 
			this.btnChangePointerColor.Location = new System.Drawing.Point(192, 464);
			this.btnChangePointerColor.Name = "btnChangePointerColor";
			this.btnChangePointerColor.Size = new System.Drawing.Size(136, 23);
			this.btnChangePointerColor.TabIndex = 12;
			this.btnChangePointerColor.Text = "Change PointerColor";
			this.btnChangePointerColor.Click += new System.EventHandler(this.btnChangePointerColor_Click);
			// 
			// btnChangeMainPointer
			// 
			this.btnChangeMainPointer.Location = new System.Drawing.Point(192, 504);
			this.btnChangeMainPointer.Name = "btnChangeMainPointer";
			this.btnChangeMainPointer.Size = new System.Drawing.Size(136, 23);
			this.btnChangeMainPointer.TabIndex = 12;
			this.btnChangeMainPointer.Text = "Change MainPointer";
			this.btnChangeMainPointer.Click += new System.EventHandler(this.btnChangeMainPointer_Click);
			// 
			// btnChangeDeco
			// 
			this.btnChangeDeco.Location = new System.Drawing.Point(192, 536);
			this.btnChangeDeco.Name = "btnChangeDeco";
			this.btnChangeDeco.Size = new System.Drawing.Size(136, 23);
			this.btnChangeDeco.TabIndex = 12;
			this.btnChangeDeco.Text = "Change Deco";
			this.btnChangeDeco.Click += new System.EventHandler(this.btnChangeDeco_Click);
			// 
			// btnChangeGridBackColor
			// 
			this.btnChangeGridBackColor.Location = new System.Drawing.Point(360, 424);
			this.btnChangeGridBackColor.Name = "btnChangeGridBackColor";
			this.btnChangeGridBackColor.Size = new System.Drawing.Size(136, 23);
			this.btnChangeGridBackColor.TabIndex = 12;
			this.btnChangeGridBackColor.Text = "Change Grid Back Color";
			this.btnChangeGridBackColor.Click += new System.EventHandler(this.btnChangeGridBackColor_Click);
			// 
			// btnChangeGridAlternateColor
			// 
			this.btnChangeGridAlternateColor.Location = new System.Drawing.Point(360, 464);
			this.btnChangeGridAlternateColor.Name = "btnChangeGridAlternateColor";
			this.btnChangeGridAlternateColor.Size = new System.Drawing.Size(136, 23);
			this.btnChangeGridAlternateColor.TabIndex = 12;
			this.btnChangeGridAlternateColor.Text = "Change Grid Alternate Color";
			this.btnChangeGridAlternateColor.Click += new System.EventHandler(this.btnChangeGridAlternateColor_Click);
			// 
			// btnChangeGridFontSize
			// 
			this.btnChangeGridFontSize.Location = new System.Drawing.Point(360, 504);
			this.btnChangeGridFontSize.Name = "btnChangeGridFontSize";
			this.btnChangeGridFontSize.Size = new System.Drawing.Size(136, 23);
			this.btnChangeGridFontSize.TabIndex = 12;
			this.btnChangeGridFontSize.Text = "Change Grid Font Size";
			this.btnChangeGridFontSize.Click += new System.EventHandler(this.btnChangeGridFontSize_Click);
			// 
			// btnSetResetCountry
			// 
			this.btnSetResetCountry.Location = new System.Drawing.Point(360, 544);
			this.btnSetResetCountry.Name = "btnSetResetCountry";
			this.btnSetResetCountry.Size = new System.Drawing.Size(136, 23);
			this.btnSetResetCountry.TabIndex = 12;
			this.btnSetResetCountry.Text = "Set/Reset Country";
			this.btnSetResetCountry.Click += new System.EventHandler(this.btnSetResetCountry_Click);
			// 
			// btnReorderGridColumns
			// 
			this.btnReorderGridColumns.Location = new System.Drawing.Point(368, 584);
			this.btnReorderGridColumns.Name = "btnReorderGridColumns";
			this.btnReorderGridColumns.Size = new System.Drawing.Size(128, 23);
			this.btnReorderGridColumns.TabIndex = 13;
			this.btnReorderGridColumns.Text = "ReorderGridColumns";
			this.btnReorderGridColumns.Click += new System.EventHandler(this.btnReorderGridColumns_Click);
			// 
			// btnSmallLarge
			// 
			this.btnSmallLarge.Location = new System.Drawing.Point(240, 120);
			this.btnSmallLarge.Name = "btnSmallLarge";
			this.btnSmallLarge.TabIndex = 14;
			this.btnSmallLarge.Text = "Large";
			this.btnSmallLarge.Click += new System.EventHandler(this.btnSmallLarge_Click);
			// 
			// cbxGrData
			// 
			this.cbxGrData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxGrData.Items.AddRange(new object[] {
														   "tourGrDa01",
														   "tourGrDa02",
														   "tourGrDa03",
														   "tourGrDa04",
														   "tourGrDa05",
														   "tourGrDa06",
														   "tourGrDa07",
														   "tourGrDa08",
														   "tourGrDa09",
														   "tourGrDa10"});
			this.cbxGrData.Location = new System.Drawing.Point(152, 8);
			this.cbxGrData.Name = "cbxGrData";
			this.cbxGrData.Size = new System.Drawing.Size(144, 21);
			this.cbxGrData.TabIndex = 15;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 16;
			this.label1.Text = "Graphic Data";
			// 
			// cbxLiData
			// 
			this.cbxLiData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxLiData.Items.AddRange(new object[] {
														   "tourLiDa01",
														   "tourLiDa02",
														   "tourLiDa03",
														   "tourLiDa04",
														   "tourLiDa05",
														   "tourLiDa06",
														   "tourLiDa07",
														   "tourLiDa08",
														   "tourLiDa09",
														   "tourLiDa10"});
			this.cbxLiData.Location = new System.Drawing.Point(152, 56);
			this.cbxLiData.Name = "cbxLiData";
			this.cbxLiData.Size = new System.Drawing.Size(144, 21);
			this.cbxLiData.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.TabIndex = 16;
			this.label2.Text = "ListClock Data";
			// 
			// cbxGrDesign
			// 
			this.cbxGrDesign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxGrDesign.Items.AddRange(new object[] {
															 "tourGrDsn01",
															 "tourGrDsn02",
															 "tourGrDsn03",
															 "tourGrDsn04",
															 "tourGrDsn05",
															 "tourGrDsn06",
															 "tourGrDsn07",
															 "tourGrDsn08",
															 "tourGrDsn09",
															 "tourGrDsn10"});
			this.cbxGrDesign.Location = new System.Drawing.Point(152, 32);
			this.cbxGrDesign.Name = "cbxGrDesign";
			this.cbxGrDesign.Size = new System.Drawing.Size(144, 21);
			this.cbxGrDesign.TabIndex = 15;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 32);
			this.label3.Name = "label3";
			this.label3.TabIndex = 16;
			this.label3.Text = "Graphic Design";
			// 
			// cbxLiDesign
			// 
			this.cbxLiDesign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxLiDesign.Items.AddRange(new object[] {
															 "tourLiDsn01",
															 "tourLiDsn02",
															 "tourLiDsn03",
															 "tourLiDsn04",
															 "tourLiDsn05",
															 "tourLiDsn06",
															 "tourLiDsn07",
															 "tourLiDsn08",
															 "tourLiDsn09",
															 "tourLiDsn10"});
			this.cbxLiDesign.Location = new System.Drawing.Point(152, 80);
			this.cbxLiDesign.Name = "cbxLiDesign";
			this.cbxLiDesign.Size = new System.Drawing.Size(144, 21);
			this.cbxLiDesign.TabIndex = 15;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 80);
			this.label4.Name = "label4";
			this.label4.TabIndex = 16;
			this.label4.Text = "ListClock Design";
			// 
			// TourDlgAuthor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 182);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbxGrData);
			this.Controls.Add(this.btnSmallLarge);
			this.Controls.Add(this.btnReorderGridColumns);
			this.Controls.Add(this.btnDesign01);
			this.Controls.Add(this.btnChangeSize);
			this.Controls.Add(this.btnAddClock);
			this.Controls.Add(this.btnCloseGClock);
			this.Controls.Add(this.btnStartGClockExtra);
			this.Controls.Add(this.btnStartLClockExtra);
			this.Controls.Add(this.btnCloseLClock);
			this.Controls.Add(this.btnRemoveClock);
			this.Controls.Add(this.btnMoveClock);
			this.Controls.Add(this.btnChangeFrameSize);
			this.Controls.Add(this.btnChangeAnaDigi);
			this.Controls.Add(this.btnChangeAnaSize);
			this.Controls.Add(this.btnChangeOpacity);
			this.Controls.Add(this.btnChangeClocksInRow);
			this.Controls.Add(this.btnChangeLocation01);
			this.Controls.Add(this.btnChangeLocation02);
			this.Controls.Add(this.btnDesign02);
			this.Controls.Add(this.btnDesign03);
			this.Controls.Add(this.btnChangeCityColor);
			this.Controls.Add(this.btnChangePointerColor);
			this.Controls.Add(this.btnChangeMainPointer);
			this.Controls.Add(this.btnChangeDeco);
			this.Controls.Add(this.btnChangeGridBackColor);
			this.Controls.Add(this.btnChangeGridAlternateColor);
			this.Controls.Add(this.btnChangeGridFontSize);
			this.Controls.Add(this.btnSetResetCountry);
			this.Controls.Add(this.cbxLiData);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbxGrDesign);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbxLiDesign);
			this.Controls.Add(this.label4);
			this.Name = "TourDlgAuthor";
			this.Text = "Caldevo World Clock - Tour";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Must be called before the form is shown, because OnLoad uses mainForm right away.
		/// </summary>
		public void Init(IMainForm mainForm)
		{
			this.mainForm = mainForm;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Runs before the clocks are closed, so a missing database file throws here and the
			// rest of OnLoad does not run.
			LoadLocationDb();

			cbxGrData.SelectedIndex = 0;
			cbxGrDesign.SelectedIndex = 0;
			cbxLiData.SelectedIndex = 0;
			cbxLiDesign.SelectedIndex = 0;

			// Record which clocks were open before closing them, so OnClosed can reopen the same
			// ones when the dialog ends.
			graphicClockWasOpend = mainForm.ExistGraphicClock;
			listClockWasOpened = mainForm.ExistListClock;

			// Start the tour from a state with no graphic or list clock open.
			mainForm.CloseGraphicClock();
			mainForm.CloseListClock(true);

			// The four boxes were set to index 0 first, so without a settings file the first entry
			// of each stays selected.
			LoadTourSettings();
		}

		/// <summary>
		/// Reads the location database from the data work path. It is needed by the Change Location
		/// buttons.
		/// </summary>
		private void LoadLocationDb()
		{
			string fileName;
			// The load mode is passed, so the path returned is the one to read the database from.
			fileName = mainForm.GetWorkPath("LocDb.ldb", PrilaZo.InterfSc.EnFileLoadSave.EnLoad);
			Stream stream = File.Open(fileName, FileMode.Open, FileAccess.Read);
			BinaryFormatter bf = new BinaryFormatter();

			// The stream's root object has to be a LocationDb; any other type makes the cast
			// throw.
			locationDb = (LocationDb)bf.Deserialize(stream);
			stream.Close();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			// Only the clocks recorded in OnLoad are shown again; a tour clock left open is not
			// closed here.
			if(graphicClockWasOpend)
				mainForm.ShowGraphicClock();
			if(listClockWasOpened)
				mainForm.ShowListClock(true);

			// Saved after the clocks are reopened, so the selections persist even when the dialog
			// closes with a clock still open.
			SaveTourSettings();
		}

		/// <summary>
		/// The file name is the selected entry plus ".dta", for example "tourGrDa01" becomes
		/// "tourGrDa01.dta".
		/// </summary>
		string GraphicClockDataFileName
		{
			// The DropDownList style keeps typed text out, so the file name comes from one of the
			// listed entries.
			get{return cbxGrData.SelectedItem + ".dta";}
		}

		/// <summary>
		/// Same scheme for the design box; the start buttons pass this name as the second file.
		/// </summary>
		string GraphicClockDsnFileName
		{
			get{return cbxGrDesign.SelectedItem + ".dta";}
		}

		string ListClockDataFileName
		{
			get{return cbxLiData.SelectedItem + ".dta";}
		}

		string ListClockDsnFileName
		{
			get{return cbxLiDesign.SelectedItem + ".dta";}
		}

		/// <summary>
		/// Opens a graphic clock at a fixed screen point and keeps its document and design manager
		/// for the change buttons. Both start buttons and all four boxes are disabled, so only one
		/// clock is open at a time and the chosen files cannot change under it.
		/// </summary>
		private void btnStartGClockExtra_Click(object sender, System.EventArgs e)
		{
			// The clock opens at screen point 1400, 10, and the returned window is kept in main
			// for the change buttons.
			main = mainForm.ShowGraphicClock(GraphicClockDataFileName, GraphicClockDsnFileName, new Point(1400, 10));
			dataDoc = main.Doc;
			// The cast needs the returned IMain to be a WorldClockFormBase; any other
			// implementation throws here.
			userDesigner = ((WorldClockFormBase)main).UserDesigner;
			graphicDesignExternManager = userDesigner.GetGraphicDesignExternManager();

			btnStartGClockExtra.Enabled = false;
			btnStartLClockExtra.Enabled = false;
			btnCloseGClock.Enabled = true;
			cbxGrData.Enabled = false;
			cbxGrDesign.Enabled = false;
			cbxLiData.Enabled = false;
			cbxLiDesign.Enabled = false;
		}

		private void btnCloseGClock_Click(object sender, System.EventArgs e)
		{
			// The window is closed first, and then every reference taken at start is dropped.
			mainForm.CloseGraphicClock();
			main = null;
			dataDoc = null;
			// The extern manager is closed through userDesigner, so this call must come before
			// userDesigner is cleared.
			userDesigner.CloseGraphicDesignExternManager();
			graphicDesignExternManager = null;
			userDesigner = null;

			// Both start buttons come back, because either clock type may be started next.
			btnStartGClockExtra.Enabled = true;
			btnStartLClockExtra.Enabled = true;
			btnCloseGClock.Enabled = false;

			cbxGrData.Enabled = true;
			cbxGrDesign.Enabled = true;
			cbxLiData.Enabled = true;
			cbxLiDesign.Enabled = true;
		}

		/// <summary>
		/// Same as the graphic start, but keeps the grid design and table style, which the grid
		/// buttons use instead of the design manager.
		/// </summary>
		private void btnStartLClockExtra_Click(object sender, System.EventArgs e)
		{
			main = mainForm.ShowListClock(true, ListClockDataFileName, ListClockDsnFileName, new Point(1400, 10));
			dataDoc = main.Doc;
			// Set only here; after a graphic start they stay null, which btnChangeSize relies on.
			gridClockDesign = main.GridClockDesign;
			gridTableStyle = main.GridTableStyle;

			btnStartGClockExtra.Enabled = false;
			btnStartLClockExtra.Enabled = false;
			btnCloseLClock.Enabled = true;

			cbxGrData.Enabled = false;
			cbxGrDesign.Enabled = false;
			cbxLiData.Enabled = false;
			cbxLiDesign.Enabled = false;
		}

		private void btnCloseLClock_Click(object sender, System.EventArgs e)
		{
			// Clearing gridClockDesign matters, because otherwise btnChangeSize would treat a
			// later graphic clock as a list clock.
			mainForm.CloseListClock(true);
			main = null;
			dataDoc = null;
			gridClockDesign = null;
			gridTableStyle = null;

			btnStartGClockExtra.Enabled = true;
			btnStartLClockExtra.Enabled = true;
			btnCloseLClock.Enabled = false;

			cbxGrData.Enabled = true;
			cbxGrDesign.Enabled = true;
			cbxLiData.Enabled = true;
			cbxLiDesign.Enabled = true;
		}

		private void btnAddClock_Click(object sender, System.EventArgs e)
		{
			// Adds a clock named "axa", and Remove Clock removes clocks by that same name.
			main.CombinedClock.ScManager.AddClock
				("axa", main.CombinedClock.SingleClockType);
		}

		private void btnRemoveClock_Click(object sender, System.EventArgs e)
		{
			main.CombinedClock.ScManager.RemoveClocks(new string[]{"axa"});
		}

		/// <summary>
		/// Swaps the last two clocks, so at least two clocks must exist.
		/// </summary>
		private void btnMoveClock_Click(object sender, System.EventArgs e)
		{
			// With four clocks, count is 4, and the clocks at indexes 2 and 3 are exchanged.
			int count = main.CombinedClock.ScManager.Count;
			string scName1 = main.CombinedClock.ScManager[count-2].ScProp.ClockName;
			string scName2 = main.CombinedClock.ScManager[count-1].ScProp.ClockName;

			main.CombinedClock.ScManager.ExchangeClocks(scName1, scName2);
		}

		/// <summary>
		/// Works like Change FrameSize: the graphic clock toggles its scale between 2 and the saved
		/// scale, the list clock (which has no scale) its window size between 800 x 470 and the saved
		/// size.
		/// </summary>
		private void btnChangeSize_Click(object sender, System.EventArgs e)
		{
			// A null gridClockDesign means a graphic clock is open, so this branch edits the
			// document scale.
			if(gridClockDesign == null)
			{
				if(sizeOld != -1)
				{
					dataDoc.Scale = sizeOld;
					sizeOld = -1;
				}
				else
				{
					sizeOld = dataDoc.Scale;
					dataDoc.Scale = 2f;
				}
			}
			else
			{
				// Width alone marks the stored state, because both parts are set to -1 together.
				if(listClockSizeOld.Width != -1)
				{
					((Form)main).Size = listClockSizeOld;
					listClockSizeOld = new Size(-1, -1);
				}
				else
				{
					// The current window size is saved before the fixed size is applied, so the
					// next click can restore it.
					listClockSizeOld = ((Form)main).Size;
					((Form)main).Size = new Size(800, 470);
				}
			}
		}

		/// <summary>
		/// A value of -1 means nothing is stored. The first click saves the current scale and sets
		/// 0.3, and the next click restores the saved scale. Change AnaSize and Change Opacity work
		/// the same way, with 0.5 and 50.
		/// </summary>
		private void btnChangeFrameSize_Click(object sender, System.EventArgs e)
		{
			if(frameSizeOld != -1)
			{
				dataDoc.FrameScale = frameSizeOld;
				frameSizeOld = -1;
			}
			else
			{
				frameSizeOld = dataDoc.FrameScale;
				// Example: with a frame scale of 1, the first click stores 1 and sets 0.3; the
				// second click sets 1 back and stores -1.
				dataDoc.FrameScale = .3f;
			}
		}

		private void btnChangeAnaDigi_Click(object sender, System.EventArgs e)
		{
			// Any type other than Analog becomes Analog on this click.
			if(dataDoc.ClockType == ClockType.Analog)
				dataDoc.ClockType = ClockType.Digital;
			else
				dataDoc.ClockType = ClockType.Analog;
		}

		private void btnChangeAnaSize_Click(object sender, System.EventArgs e)
		{
			if(anaSizeOld != -1)
			{
				dataDoc.AnaScale = anaSizeOld;
				anaSizeOld = -1;
			}
			else
			{
				anaSizeOld = dataDoc.AnaScale;
				dataDoc.AnaScale = .5f;
			}
		}

		private void btnChangeOpacity_Click(object sender, System.EventArgs e)
		{
			if(opacityOld != -1)
			{
				dataDoc.Opacity = opacityOld;
				opacityOld = -1;
			}
			else
			{
				opacityOld = dataDoc.Opacity;
				dataDoc.Opacity = 50;
			}
		}

		/// <summary>
		/// Cycles clocksInRowIndex through 0, 1, 2, 3 and back to 0 (after 3 comes 0), so
		/// clocksInRowSteps needs at least four entries.
		/// </summary>
		private void btnChangeClocksInRow_Click(object sender, System.EventArgs e)
		{
			if(clocksInRowIndex == 3)
				clocksInRowIndex = 0;
			else
				clocksInRowIndex++;
			// Clicks go 2, 5, 10 and then 1; the fourth click moves the index from 3 to 0 and sets
			// one clock per line.
			dataDoc.ClocksInLine = clocksInRowSteps[clocksInRowIndex];
		}

		/// <summary>
		/// Changes the location of the last clock in the manager. The key reads continent, country,
		/// city and must match an entry in the location database.
		/// </summary>
		private void btnChangeLocation01_Click(object sender, System.EventArgs e)
		{
			// The last clock is found by Count-1, so at least one clock has to exist.
			ISingleClock singleClock = 
				main.CombinedClock.ScManager[main.CombinedClock.ScManager.Count-1];
			TimeTableKey ttKey = 
				new TimeTableKey("America", "United States of America", "New York (New York)");
			// Uses the database loaded in OnLoad.
			LocationData locationData = locationDb.LocationData(ttKey);

			singleClock.LocationData = locationData;
		}

		private void btnChangeLocation02_Click(object sender, System.EventArgs e)
		{
			ISingleClock singleClock = 
				main.CombinedClock.ScManager[main.CombinedClock.ScManager.Count-1];
			string name = singleClock.ScProp.ClockName;
			// Same steps as Change Location 01, with a different key.
			TimeTableKey ttKey = 
				new TimeTableKey("Asia", "Japan", "Tokyo");
			LocationData locationData = locationDb.LocationData(ttKey);

			singleClock.LocationData = locationData;
		}

		private void btnDesign01_Click(object sender, System.EventArgs e)
		{
			// The null check makes the click do nothing while a list clock or no clock is open,
			// because the manager exists only for a graphic clock.
			if(graphicDesignExternManager != null)
				graphicDesignExternManager.SelectDesign(3, 0);
		}

		private void btnDesign02_Click(object sender, System.EventArgs e)
		{
			if(graphicDesignExternManager != null)
				graphicDesignExternManager.SelectDesign(8, 0);
		}

		private void btnDesign03_Click(object sender, System.EventArgs e)
		{
			if(graphicDesignExternManager != null)
				graphicDesignExternManager.SelectDesign(12, 2);
		}

		/// <summary>
		/// Unlike the Design buttons, this and the next three handlers do not check for a null
		/// manager, so a graphic clock must be open.
		/// </summary>
		private void btnChangeCityColor_Click(object sender, System.EventArgs e)
		{
			// Any color other than black, including the design's starting color, becomes black on
			// the first click.
			if(graphicDesignExternManager.CityColor == Color.Black)
				graphicDesignExternManager.CityColor = Color.Blue;
			else
				graphicDesignExternManager.CityColor = Color.Black;
		}

		private void btnChangePointerColor_Click(object sender, System.EventArgs e)
		{
			if(graphicDesignExternManager.PointerColor == Color.Black)
				graphicDesignExternManager.PointerColor = Color.Blue;
			else
				graphicDesignExternManager.PointerColor = Color.Black;
		}

		private void btnChangeMainPointer_Click(object sender, System.EventArgs e)
		{
			// Any index other than 0 becomes 0, so a design that starts at 2 goes to 0 first.
			if(graphicDesignExternManager.MainPointerIndex == 0)
				graphicDesignExternManager.MainPointerIndex = 2;
			else
				graphicDesignExternManager.MainPointerIndex = 0;
		}

		private void btnChangeDeco_Click(object sender, System.EventArgs e)
		{
			if(graphicDesignExternManager.DecoIndex == 0)
				graphicDesignExternManager.DecoIndex = 2;
			else
				graphicDesignExternManager.DecoIndex = 0;
		}

		/// <summary>
		/// These grid buttons need an open list clock, because they use gridClockDesign or
		/// gridTableStyle. Each bool only records which of two values comes next.
		/// </summary>
		private void btnChangeGridBackColor_Click(object sender, System.EventArgs e)
		{
			// gridBackIsGray starts false, so the first click sets Gray and the second sets Blue.
			if(gridBackIsGray)
			{
				gridBackIsGray = false;
				gridClockDesign.ClockBackColor = Color.Blue;
			}
			else
			{
				gridBackIsGray = true;
				gridClockDesign.ClockBackColor = Color.Gray;
			}
		}

		private void btnChangeGridAlternateColor_Click(object sender, System.EventArgs e)
		{
			// Starts false as well, so the first click sets LightGray and the second sets
			// LightBlue.
			if(gridAlternateIsGray)
			{
				gridAlternateIsGray = false;
				gridClockDesign.ClockAlternatingBackColor = Color.LightBlue;
			}
			else
			{
				gridAlternateIsGray = true;
				gridClockDesign.ClockAlternatingBackColor = Color.LightGray;
			}
		}

		/// <summary>
		/// Keeps the font family and changes only the size. With gridFontIsSmall starting false, the
		/// first click sets 10 and the next sets 20.
		/// </summary>
		private void btnChangeGridFontSize_Click(object sender, System.EventArgs e)
		{
			if(gridFontIsSmall)
			{
				gridFontIsSmall = false;
				// The current font is read only for its family name; the new Font gets the regular
				// style, so any other style is not carried over.
				Font font = gridClockDesign.ClockFont;
				gridClockDesign.ClockFont = 
					new Font(font.FontFamily.Name, 20);
			}
			else
			{
				gridFontIsSmall = true;
				Font font = gridClockDesign.ClockFont;
				gridClockDesign.ClockFont = 
					new Font(font.FontFamily.Name, 10);
			}
		}

		/// <summary>
		/// Toggles the Country column by adding or removing a leading underscore on its mapping
		/// name. "Country" becomes "_Country", so it no longer matches the data column, and the
		/// next click turns it back.
		/// </summary>
		private void btnSetResetCountry_Click(object sender, System.EventArgs e)
		{
			bool hidden = false;
			DataGridColumnStyle dcs = null;
			// Stops at the first column named either way. hidden records whether the underscore
			// form was the one hit.
			foreach (DataGridColumnStyle dcs2 in gridTableStyle.GridColumnStyles)
			{
				if(dcs2.MappingName == "Country")
				{
					hidden = false;
					dcs = dcs2;
					break;
				}
				if(dcs2.MappingName == "_Country")
				{
					hidden = true;
					dcs = dcs2;
					break;
				}
			}
			string s;
			if(hidden)
				s = dcs.MappingName.Substring(1);
			else
				s = "_" + dcs.MappingName;
			// Renaming the mapping changes which data column the style binds to; no column style
			// is added or removed.
			dcs.MappingName = s;
		}

		/// <summary>
		/// Holds the original column order while the grid is reversed. A null value means the grid
		/// is in its original order.
		/// </summary>
		DataGridColumnStyle[] dcssOrig = null;
		private void btnReorderGridColumns_Click(object sender, System.EventArgs e)
		{
			if(dcssOrig == null)
			{
				// The styles are copied out before Clear, because Clear empties the collection
				// being read from.
				DataGridColumnStyle[] dcss = new DataGridColumnStyle[gridTableStyle.GridColumnStyles.Count];
				// Two copies of the same order are taken: dcss builds the reversed list, and
				// dcssOrig is kept for the restore.
				int i = 0;
				foreach (DataGridColumnStyle dcs2 in gridTableStyle.GridColumnStyles)
					dcss[i++] = dcs2;
				dcssOrig = new DataGridColumnStyle[gridTableStyle.GridColumnStyles.Count];
				i = 0;
				foreach (DataGridColumnStyle dcs in gridTableStyle.GridColumnStyles)
					dcssOrig[i++] = dcs;

				DataGridColumnStyle[] dcss2 = new DataGridColumnStyle[dcss.Length];
				i = 0;
				// Reverses the order: with columns A, B, C, the grid shows C, B, A.
				for(int j=dcss.Length-1; j>-1; j--)
					dcss2[i++] = dcss[j];

				gridTableStyle.GridColumnStyles.Clear();
				// The collection order sets the display order, so adding in reverse shows the
				// columns reversed.
				foreach (DataGridColumnStyle dcs in dcss2)
					gridTableStyle.GridColumnStyles.Add(dcs);
			}
			else
			{
				// Puts back the saved order and clears it, so the next click reverses again.
				gridTableStyle.GridColumnStyles.Clear();
				// The saved entries are the same style objects, so a Country rename made while the
				// grid was reversed stays after the restore.
				foreach (DataGridColumnStyle dcs in dcssOrig)
					gridTableStyle.GridColumnStyles.Add(dcs);
				dcssOrig = null;
			}
		}

		/// <summary>
		/// Switches between a compact window showing only the file boxes and the start and close
		/// buttons, and a large window that also shows the change buttons. The button text names
		/// the size the next click will give.
		/// </summary>
		private void btnSmallLarge_Click(object sender, System.EventArgs e)
		{
			// The button text doubles as the state, so the toggle depends on the designer's
			// initial text "Large".
			if(btnSmallLarge.Text == "Large")
			{
				btnSmallLarge.Text = "Small";
				// At 550 x 650 the window reaches past the lowest button, which ends near 496,
				// 607; at 330 x 230 it covers only the rows down to the close buttons, which end
				// at y 175.
				base.Size = new Size(550, 650);
			}
			else
			{
				btnSmallLarge.Text = "Large";
				base.Size = new Size(330, 230);
			}
		}

		/// <summary>
		/// Only groups the four indexes. The settings file is written field by field and is not
		/// serialized as this object.
		/// </summary>
		[Serializable]
		class Data
		{
			public int graphicClockDataSelIndex;
			public int graphicClockDesignSelIndex;
			public int ListClockDataSelIndex;
			public int ListClockDesignSelIndex;
		}

		/// <summary>
		/// Writes four Int32 values in a fixed order: graphic data, graphic design, list data, list
		/// design. LoadTourSettings reads them in the same order, so both must change together. The
		/// file name is relative, so it lands in the current directory and not in the work path.
		/// </summary>
		private void SaveTourSettings()
		{
			string tourAuthorTourDataFileName = "tourAuthorSettings.dta";
			Data data = new Data();
			data.graphicClockDataSelIndex = cbxGrData.SelectedIndex;
			data.graphicClockDesignSelIndex = cbxGrDesign.SelectedIndex;
			data.ListClockDataSelIndex = cbxLiData.SelectedIndex;
			data.ListClockDesignSelIndex = cbxLiDesign.SelectedIndex;
			// FileMode.Create overwrites any earlier file, so only the latest selections are kept.
			Stream stream = File.Open(tourAuthorTourDataFileName, FileMode.Create);
			BinaryWriter writer = new BinaryWriter(stream);
			// Each int is written as four little-endian bytes, so the whole file is 16 bytes.
			writer.Write(data.graphicClockDataSelIndex);
			writer.Write(data.graphicClockDesignSelIndex);
			writer.Write(data.ListClockDataSelIndex);
			writer.Write(data.ListClockDesignSelIndex);
			// Closing the writer also flushes and closes the underlying stream.
			writer.Close();
		}

		private void LoadTourSettings()
		{
			string tourAuthorTourDataFileName = "tourAuthorSettings.dta";
			if(!File.Exists(tourAuthorTourDataFileName))
				return;
			Stream stream = File.Open(tourAuthorTourDataFileName, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(stream);
			Data data = new Data();
			// ReadInt32 throws at end of stream, so a file shorter than 16 bytes stops the load
			// here.
			data.graphicClockDataSelIndex = reader.ReadInt32();
			data.graphicClockDesignSelIndex = reader.ReadInt32();
			data.ListClockDataSelIndex = reader.ReadInt32();
			data.ListClockDesignSelIndex = reader.ReadInt32();
			// The reader is closed before the boxes are set, so an out-of-range index throwing
			// below does not leave the file open.
			reader.Close();
			// A stored index must lie within 0–9, the range of the entries in each box.
			cbxGrData.SelectedIndex = data.graphicClockDataSelIndex;
			cbxGrDesign.SelectedIndex = data.graphicClockDesignSelIndex;
			cbxLiData.SelectedIndex = data.ListClockDataSelIndex;
			cbxLiDesign.SelectedIndex = data.ListClockDesignSelIndex;
		}
	}
}
