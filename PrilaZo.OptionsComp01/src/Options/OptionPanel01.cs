/*
 * Shows the clock's display settings in a panel and keeps them in step with a shared settings
 * document, ddoc. Init takes main and ddoc, loads every control and subscribes to ddoc's update
 * event. After that, each user edit goes through a handler that writes one value back to ddoc, or
 * to combinedClock or scManager for two boxes. The flags inInit, inAction and inConstruction let
 * handlers and the reload tell a load from a user edit, and keep a panel write from reloading the
 * controls mid-edit. Outside GraphicMode most size controls are hidden, though they are still
 * loaded.
 */
namespace PrilaZo.OptionsComp01.Options
{
   using System;  
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using PrilaZo.InterfSc;
   using PrilaZo.Uni;

   internal class OptionPanel01 : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Taken from main.CombinedClock in Init; only the background picture box reads or writes it
      /// directly.
      /// </summary>
      private ICombinedClock combinedClock;
      private System.Windows.Forms.TrackBar trbScale;
      private System.Windows.Forms.Label lblScale;
      private System.Windows.Forms.RadioButton rdbClockTypeDigital;
      private System.Windows.Forms.RadioButton rdbClockTypeAnalog;
      private System.Windows.Forms.RadioButton rdbClockTypeAnaDigi;
      private System.Windows.Forms.CheckBox chkbUseBackgroundPic;
      private System.Windows.Forms.CheckBox chkbShowClockNames;
      /// <summary>
      /// Obtained through combinedClock in Init, so it can only be set after combinedClock; used
      /// only by the clock name box.
      /// </summary>
      private IScManager scManager;
      private IMain main;
      private System.Windows.Forms.CheckBox chkbShowClockInTraybar;
      private System.Windows.Forms.Button btnClose;
      private System.Windows.Forms.CheckBox chkbShowFrame;
      private System.Windows.Forms.CheckBox chkbFullScreen;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.NumericUpDown updShowClockTempTime;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.RadioButton rdbDateFormatInternational;
      private System.Windows.Forms.RadioButton rdbDateFormatPoint;
      private System.Windows.Forms.RadioButton rdbDateFormatSlash;
      private System.Windows.Forms.CheckBox chkbShowDayOfTheWeek;
      private System.Windows.Forms.NumericUpDown npdClocksInLine;
      private System.Windows.Forms.TrackBar trbOpacity;
      private System.Windows.Forms.Label lblOpacity;
      private System.Windows.Forms.CheckBox chkbTopMost;
      private CheckBox chkbMaxOpacityWithMouse;
      private System.Windows.Forms.GroupBox grbboxClockType;
      private System.Windows.Forms.Label lblScalLabel;
      private Label lblOpacityLable;
      private Label lblShowClocksEveryLineLable;
      private TrackBar trbFrameSize;
      private Label lblFrameSize;
      /// <summary>
      /// The settings document that nearly every handler writes to; unset until Init runs.
      /// </summary>
      private IDataDoc ddoc;
      private Label lblFrameSizeLabel;
      private Label lblAnaScaleLbl;
      private TrackBar trbAnaScale;
      private Label lblAnaScale;
      private TrackBar trbCityScale;
      private Label lblCityScale;
      private Label lblCityScaleLbl;
      private TrackBar trbDateScale;
      private Label lblDateScale;
      private Label lblDateScaleLbl;
      private Label lblTimeScaleLbl;
      private Label lblTimeScale;
      private TrackBar trbTimeScale;
      private TrackBar trbClockWidth;
      private Label lblClockWidthLbl;
      private Label lblClockWidth;
      private Label lblClockHeightLbl;
      private Label lblClockHeight;
      private TrackBar trbClockHeight;
      private CheckBox chkbShowDate;
      private Label label3;
      private Label label4;
      private Button btnSpecialSettingsResetToStandard;
      private GroupBox grpbSpecialSettings;
      private CheckBox chkbAutoStartClock;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// True while values are loaded rather than edited; the tray handler then shows no dialog and
      /// the auto start handler returns without writing.
      /// </summary>
      private bool inInit = false;
      /// <summary>
      /// True while a handler writes to ddoc or the reset runs; UpdateScaleAndClockType returns at
      /// once while it is set.
      /// </summary>
      private bool inAction = false;
      /// <summary>
      /// Read only by the auto start handler, which returns while it is set.
      /// </summary>
      private bool inConstruction = false;

      public OptionPanel01()
      {
         inConstruction = true;

         //Required for Windows Form Designer support

         InitializeComponent();

         inConstruction = false;
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         
         // A new delegate for the same target and method compares equal to the one added in Init,
         // so this removes that subscription.
         ddoc.evUpdateGui -= 
                  new DelUpdateGui(ddoc_evUpdateGui);
  
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.trbScale = new System.Windows.Forms.TrackBar();
         this.lblScale = new System.Windows.Forms.Label();
         this.lblScalLabel = new System.Windows.Forms.Label();
         this.grbboxClockType = new System.Windows.Forms.GroupBox();
         this.rdbClockTypeDigital = new System.Windows.Forms.RadioButton();
         this.rdbClockTypeAnalog = new System.Windows.Forms.RadioButton();
         this.rdbClockTypeAnaDigi = new System.Windows.Forms.RadioButton();
         this.chkbUseBackgroundPic = new System.Windows.Forms.CheckBox();
         this.chkbShowClockNames = new System.Windows.Forms.CheckBox();
         this.chkbShowClockInTraybar = new System.Windows.Forms.CheckBox();
         this.btnClose = new System.Windows.Forms.Button();
         this.chkbShowFrame = new System.Windows.Forms.CheckBox();
         this.chkbFullScreen = new System.Windows.Forms.CheckBox();
         this.label1 = new System.Windows.Forms.Label();
         this.updShowClockTempTime = new System.Windows.Forms.NumericUpDown();
         this.label2 = new System.Windows.Forms.Label();
         this.groupBox3 = new System.Windows.Forms.GroupBox();
         this.chkbShowDate = new System.Windows.Forms.CheckBox();
         this.rdbDateFormatInternational = new System.Windows.Forms.RadioButton();
         this.rdbDateFormatPoint = new System.Windows.Forms.RadioButton();
         this.rdbDateFormatSlash = new System.Windows.Forms.RadioButton();
         this.chkbShowDayOfTheWeek = new System.Windows.Forms.CheckBox();
         this.lblShowClocksEveryLineLable = new System.Windows.Forms.Label();
         this.npdClocksInLine = new System.Windows.Forms.NumericUpDown();
         this.trbOpacity = new System.Windows.Forms.TrackBar();
         this.lblOpacity = new System.Windows.Forms.Label();
         this.lblOpacityLable = new System.Windows.Forms.Label();
         this.chkbTopMost = new System.Windows.Forms.CheckBox();
         this.chkbMaxOpacityWithMouse = new System.Windows.Forms.CheckBox();
         this.lblFrameSizeLabel = new System.Windows.Forms.Label();
         this.trbFrameSize = new System.Windows.Forms.TrackBar();
         this.lblFrameSize = new System.Windows.Forms.Label();
         this.lblAnaScaleLbl = new System.Windows.Forms.Label();
         this.trbAnaScale = new System.Windows.Forms.TrackBar();
         this.lblAnaScale = new System.Windows.Forms.Label();
         this.trbCityScale = new System.Windows.Forms.TrackBar();
         this.lblCityScale = new System.Windows.Forms.Label();
         this.lblCityScaleLbl = new System.Windows.Forms.Label();
         this.trbDateScale = new System.Windows.Forms.TrackBar();
         this.lblDateScale = new System.Windows.Forms.Label();
         this.lblDateScaleLbl = new System.Windows.Forms.Label();
         this.lblTimeScaleLbl = new System.Windows.Forms.Label();
         this.lblTimeScale = new System.Windows.Forms.Label();
         this.trbTimeScale = new System.Windows.Forms.TrackBar();
         this.trbClockWidth = new System.Windows.Forms.TrackBar();
         this.lblClockWidthLbl = new System.Windows.Forms.Label();
         this.lblClockWidth = new System.Windows.Forms.Label();
         this.lblClockHeightLbl = new System.Windows.Forms.Label();
         this.lblClockHeight = new System.Windows.Forms.Label();
         this.trbClockHeight = new System.Windows.Forms.TrackBar();
         this.grpbSpecialSettings = new System.Windows.Forms.GroupBox();
         this.label3 = new System.Windows.Forms.Label();
         this.btnSpecialSettingsResetToStandard = new System.Windows.Forms.Button();
         this.label4 = new System.Windows.Forms.Label();
         this.chkbAutoStartClock = new System.Windows.Forms.CheckBox();
         ((System.ComponentModel.ISupportInitialize)(this.trbScale)).BeginInit();
         this.grbboxClockType.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.updShowClockTempTime)).BeginInit();
         this.groupBox3.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.npdClocksInLine)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbOpacity)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbFrameSize)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbAnaScale)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbCityScale)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbDateScale)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbTimeScale)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbClockWidth)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbClockHeight)).BeginInit();
         this.grpbSpecialSettings.SuspendLayout();
         this.SuspendLayout();
         // 
         // trbScale
         // 
         this.trbScale.AutoSize = false;
         this.trbScale.Location = new System.Drawing.Point(48, 8);
         this.trbScale.Maximum = 1000;
         this.trbScale.Minimum = 50;
         this.trbScale.Name = "trbScale";
         this.trbScale.Size = new System.Drawing.Size(352, 16);
         this.trbScale.TabIndex = 15;
         this.trbScale.TickFrequency = 25;
         this.trbScale.Value = 100;
         this.trbScale.Scroll += new System.EventHandler(this.trbScale_Scroll);
         // 
         // lblScale
         // 
         this.lblScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblScale.Location = new System.Drawing.Point(400, 8);
         this.lblScale.Name = "lblScale";
         this.lblScale.Size = new System.Drawing.Size(32, 16);
         this.lblScale.TabIndex = 21;
         // 
         // lblScalLabel
         // 
         this.lblScalLabel.Location = new System.Drawing.Point(0, 8);
         this.lblScalLabel.Name = "lblScalLabel";
         this.lblScalLabel.Size = new System.Drawing.Size(40, 23);
         this.lblScalLabel.TabIndex = 28;
         this.lblScalLabel.Text = "Scale:";
         // 
         // grbboxClockType
         // 
         this.grbboxClockType.Controls.Add(this.rdbClockTypeDigital);
         this.grbboxClockType.Controls.Add(this.rdbClockTypeAnalog);
         this.grbboxClockType.Controls.Add(this.rdbClockTypeAnaDigi);
         this.grbboxClockType.Location = new System.Drawing.Point(8, 88);
         this.grbboxClockType.Name = "grbboxClockType";
         this.grbboxClockType.Size = new System.Drawing.Size(160, 96);
         this.grbboxClockType.TabIndex = 29;
         this.grbboxClockType.TabStop = false;
         this.grbboxClockType.Text = "Clock Type";
         // 
         // rdbClockTypeDigital
         // 
         this.rdbClockTypeDigital.Checked = true;
         this.rdbClockTypeDigital.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rdbClockTypeDigital.Location = new System.Drawing.Point(16, 16);
         this.rdbClockTypeDigital.Name = "rdbClockTypeDigital";
         this.rdbClockTypeDigital.TabIndex = 0;
         this.rdbClockTypeDigital.TabStop = true;
         this.rdbClockTypeDigital.Text = "Digital";
         this.rdbClockTypeDigital.CheckedChanged += new System.EventHandler(this.rdbClockTypeDigital_CheckedChanged);
         // 
         // rdbClockTypeAnalog
         // 
         this.rdbClockTypeAnalog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rdbClockTypeAnalog.Location = new System.Drawing.Point(16, 40);
         this.rdbClockTypeAnalog.Name = "rdbClockTypeAnalog";
         this.rdbClockTypeAnalog.TabIndex = 0;
         this.rdbClockTypeAnalog.Text = "Analog";
         this.rdbClockTypeAnalog.CheckedChanged += new System.EventHandler(this.rdbClockTypeAnalog_CheckedChanged);
         // 
         // rdbClockTypeAnaDigi
         // 
         this.rdbClockTypeAnaDigi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rdbClockTypeAnaDigi.Location = new System.Drawing.Point(16, 64);
         this.rdbClockTypeAnaDigi.Name = "rdbClockTypeAnaDigi";
         this.rdbClockTypeAnaDigi.TabIndex = 0;
         this.rdbClockTypeAnaDigi.Text = "Analog Digital";
         this.rdbClockTypeAnaDigi.CheckedChanged += new System.EventHandler(this.rdbClockTypeAnaDigi_CheckedChanged);
         // 
         // chkbUseBackgroundPic
         // 
         this.chkbUseBackgroundPic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbUseBackgroundPic.Location = new System.Drawing.Point(432, 288);
         this.chkbUseBackgroundPic.Name = "chkbUseBackgroundPic";
         this.chkbUseBackgroundPic.Size = new System.Drawing.Size(136, 24);
         this.chkbUseBackgroundPic.TabIndex = 31;
         this.chkbUseBackgroundPic.Text = "Use Background Pic";
         this.chkbUseBackgroundPic.Visible = false;
         this.chkbUseBackgroundPic.CheckedChanged += new System.EventHandler(this.chkbUseBackgroundPic_CheckedChanged);
         // 
         // chkbShowClockNames
         // 
         this.chkbShowClockNames.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbShowClockNames.Location = new System.Drawing.Point(448, 320);
         this.chkbShowClockNames.Name = "chkbShowClockNames";
         this.chkbShowClockNames.Size = new System.Drawing.Size(136, 24);
         this.chkbShowClockNames.TabIndex = 30;
         this.chkbShowClockNames.Text = "Show Clock Names";
         this.chkbShowClockNames.Visible = false;
         this.chkbShowClockNames.CheckedChanged += new System.EventHandler(this.chkbShowClockNames_CheckedChanged);
         // 
         // chkbShowClockInTraybar
         // 
         this.chkbShowClockInTraybar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbShowClockInTraybar.Location = new System.Drawing.Point(328, 142);
         this.chkbShowClockInTraybar.Name = "chkbShowClockInTraybar";
         this.chkbShowClockInTraybar.Size = new System.Drawing.Size(144, 24);
         this.chkbShowClockInTraybar.TabIndex = 31;
         this.chkbShowClockInTraybar.Text = "Show Clock in Traybar";
         this.chkbShowClockInTraybar.CheckedChanged += new System.EventHandler(this.chkbShowClockInTraybar_CheckedChanged);
         // 
         // btnClose
         // 
         this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnClose.Location = new System.Drawing.Point(336, 440);
         this.btnClose.Name = "btnClose";
         this.btnClose.TabIndex = 32;
         this.btnClose.Text = "Close";
         this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
         // 
         // chkbShowFrame
         // 
         this.chkbShowFrame.Checked = true;
         this.chkbShowFrame.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkbShowFrame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbShowFrame.Location = new System.Drawing.Point(432, 256);
         this.chkbShowFrame.Name = "chkbShowFrame";
         this.chkbShowFrame.Size = new System.Drawing.Size(144, 24);
         this.chkbShowFrame.TabIndex = 31;
         this.chkbShowFrame.Text = "Show Frame";
         this.chkbShowFrame.Visible = false;
         this.chkbShowFrame.CheckedChanged += new System.EventHandler(this.chkbShowFrame_CheckedChanged);
         // 
         // chkbFullScreen
         // 
         this.chkbFullScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbFullScreen.Location = new System.Drawing.Point(448, 376);
         this.chkbFullScreen.Name = "chkbFullScreen";
         this.chkbFullScreen.Size = new System.Drawing.Size(144, 24);
         this.chkbFullScreen.TabIndex = 31;
         this.chkbFullScreen.Text = "FullScreen";
         this.chkbFullScreen.Visible = false;
         this.chkbFullScreen.CheckedChanged += new System.EventHandler(this.chkbFullScreen_CheckedChanged);
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(328, 80);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(136, 32);
         this.label1.TabIndex = 34;
         this.label1.Text = "Show Clock Temporary - Time:";
         // 
         // updShowClockTempTime
         // 
         this.updShowClockTempTime.Location = new System.Drawing.Point(336, 112);
         this.updShowClockTempTime.Maximum = new decimal(new int[] {
                                                                      30,
                                                                      0,
                                                                      0,
                                                                      0});
         this.updShowClockTempTime.Minimum = new decimal(new int[] {
                                                                      1,
                                                                      0,
                                                                      0,
                                                                      0});
         this.updShowClockTempTime.Name = "updShowClockTempTime";
         this.updShowClockTempTime.ReadOnly = true;
         this.updShowClockTempTime.Size = new System.Drawing.Size(64, 20);
         this.updShowClockTempTime.TabIndex = 35;
         this.updShowClockTempTime.Value = new decimal(new int[] {
                                                                    3,
                                                                    0,
                                                                    0,
                                                                    0});
         this.updShowClockTempTime.ValueChanged += new System.EventHandler(this.updShowClockTempTime_ValueChanged);
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point(408, 120);
         this.label2.Name = "label2";
         this.label2.TabIndex = 36;
         this.label2.Text = "seconds";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // groupBox3
         // 
         this.groupBox3.Controls.Add(this.chkbShowDate);
         this.groupBox3.Controls.Add(this.rdbDateFormatInternational);
         this.groupBox3.Controls.Add(this.rdbDateFormatPoint);
         this.groupBox3.Controls.Add(this.rdbDateFormatSlash);
         this.groupBox3.Location = new System.Drawing.Point(184, 88);
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.Size = new System.Drawing.Size(128, 128);
         this.groupBox3.TabIndex = 37;
         this.groupBox3.TabStop = false;
         this.groupBox3.Text = "Date Format";
         // 
         // chkbShowDate
         // 
         this.chkbShowDate.Checked = true;
         this.chkbShowDate.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkbShowDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbShowDate.Location = new System.Drawing.Point(13, 96);
         this.chkbShowDate.Name = "chkbShowDate";
         this.chkbShowDate.Size = new System.Drawing.Size(83, 24);
         this.chkbShowDate.TabIndex = 7;
         this.chkbShowDate.Text = "Show Date";
         this.chkbShowDate.CheckedChanged += new System.EventHandler(this.chkbShowDate_CheckedChanged);
         // 
         // rdbDateFormatInternational
         // 
         this.rdbDateFormatInternational.Checked = true;
         this.rdbDateFormatInternational.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rdbDateFormatInternational.Location = new System.Drawing.Point(12, 16);
         this.rdbDateFormatInternational.Name = "rdbDateFormatInternational";
         this.rdbDateFormatInternational.Size = new System.Drawing.Size(100, 24);
         this.rdbDateFormatInternational.TabIndex = 6;
         this.rdbDateFormatInternational.TabStop = true;
         this.rdbDateFormatInternational.Text = "International";
         this.rdbDateFormatInternational.CheckedChanged += new System.EventHandler(this.rdbDateFormatInternational_CheckedChanged);
         // 
         // rdbDateFormatPoint
         // 
         this.rdbDateFormatPoint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rdbDateFormatPoint.Location = new System.Drawing.Point(12, 40);
         this.rdbDateFormatPoint.Name = "rdbDateFormatPoint";
         this.rdbDateFormatPoint.Size = new System.Drawing.Size(100, 24);
         this.rdbDateFormatPoint.TabIndex = 5;
         this.rdbDateFormatPoint.Text = "Point Notation";
         this.rdbDateFormatPoint.CheckedChanged += new System.EventHandler(this.rdbDateFormatPoint_CheckedChanged);
         // 
         // rdbDateFormatSlash
         // 
         this.rdbDateFormatSlash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rdbDateFormatSlash.Location = new System.Drawing.Point(12, 64);
         this.rdbDateFormatSlash.Name = "rdbDateFormatSlash";
         this.rdbDateFormatSlash.Size = new System.Drawing.Size(100, 24);
         this.rdbDateFormatSlash.TabIndex = 4;
         this.rdbDateFormatSlash.Text = "Slash Notation";
         this.rdbDateFormatSlash.CheckedChanged += new System.EventHandler(this.rdbDateFormatSlash_CheckedChanged);
         // 
         // chkbShowDayOfTheWeek
         // 
         this.chkbShowDayOfTheWeek.Checked = true;
         this.chkbShowDayOfTheWeek.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkbShowDayOfTheWeek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbShowDayOfTheWeek.Location = new System.Drawing.Point(328, 164);
         this.chkbShowDayOfTheWeek.Name = "chkbShowDayOfTheWeek";
         this.chkbShowDayOfTheWeek.Size = new System.Drawing.Size(152, 24);
         this.chkbShowDayOfTheWeek.TabIndex = 38;
         this.chkbShowDayOfTheWeek.Text = "Show Day of the Week";
         this.chkbShowDayOfTheWeek.CheckedChanged += new System.EventHandler(this.chkbShowDayOfTheWeek_CheckedChanged);
         // 
         // lblShowClocksEveryLineLable
         // 
         this.lblShowClocksEveryLineLable.Location = new System.Drawing.Point(16, 192);
         this.lblShowClocksEveryLineLable.Name = "lblShowClocksEveryLineLable";
         this.lblShowClocksEveryLineLable.Size = new System.Drawing.Size(96, 23);
         this.lblShowClocksEveryLineLable.TabIndex = 39;
         this.lblShowClocksEveryLineLable.Text = "Clocks/every line:";
         // 
         // npdClocksInLine
         // 
         this.npdClocksInLine.Location = new System.Drawing.Point(120, 192);
         this.npdClocksInLine.Maximum = new decimal(new int[] {
                                                                 50,
                                                                 0,
                                                                 0,
                                                                 0});
         this.npdClocksInLine.Minimum = new decimal(new int[] {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0});
         this.npdClocksInLine.Name = "npdClocksInLine";
         this.npdClocksInLine.ReadOnly = true;
         this.npdClocksInLine.Size = new System.Drawing.Size(48, 20);
         this.npdClocksInLine.TabIndex = 40;
         this.npdClocksInLine.Value = new decimal(new int[] {
                                                               3,
                                                               0,
                                                               0,
                                                               0});
         this.npdClocksInLine.ValueChanged += new System.EventHandler(this.npdClocksInLine_ValueChanged);
         // 
         // trbOpacity
         // 
         this.trbOpacity.AutoSize = false;
         this.trbOpacity.Location = new System.Drawing.Point(48, 56);
         this.trbOpacity.Maximum = 100;
         this.trbOpacity.Minimum = 2;
         this.trbOpacity.Name = "trbOpacity";
         this.trbOpacity.Size = new System.Drawing.Size(120, 16);
         this.trbOpacity.TabIndex = 15;
         this.trbOpacity.TickFrequency = 12;
         this.trbOpacity.Value = 100;
         this.trbOpacity.MouseEnter += new System.EventHandler(this.trbOpacity_MouseEnter);
         this.trbOpacity.MouseLeave += new System.EventHandler(this.trbOpacity_MouseLeave);
         this.trbOpacity.Scroll += new System.EventHandler(this.trbOpacity_Scroll);
         // 
         // lblOpacity
         // 
         this.lblOpacity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblOpacity.Location = new System.Drawing.Point(168, 56);
         this.lblOpacity.Name = "lblOpacity";
         this.lblOpacity.Size = new System.Drawing.Size(32, 16);
         this.lblOpacity.TabIndex = 21;
         // 
         // lblOpacityLable
         // 
         this.lblOpacityLable.Location = new System.Drawing.Point(0, 56);
         this.lblOpacityLable.Name = "lblOpacityLable";
         this.lblOpacityLable.Size = new System.Drawing.Size(48, 23);
         this.lblOpacityLable.TabIndex = 28;
         this.lblOpacityLable.Text = "Opacity:";
         // 
         // chkbTopMost
         // 
         this.chkbTopMost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbTopMost.Location = new System.Drawing.Point(328, 48);
         this.chkbTopMost.Name = "chkbTopMost";
         this.chkbTopMost.TabIndex = 41;
         this.chkbTopMost.Text = "Allways on Top";
         this.chkbTopMost.CheckedChanged += new System.EventHandler(this.chkbTopMost_CheckedChanged);
         // 
         // chkbMaxOpacityWithMouse
         // 
         this.chkbMaxOpacityWithMouse.Checked = true;
         this.chkbMaxOpacityWithMouse.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkbMaxOpacityWithMouse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbMaxOpacityWithMouse.Location = new System.Drawing.Point(208, 48);
         this.chkbMaxOpacityWithMouse.Name = "chkbMaxOpacityWithMouse";
         this.chkbMaxOpacityWithMouse.Size = new System.Drawing.Size(96, 32);
         this.chkbMaxOpacityWithMouse.TabIndex = 41;
         this.chkbMaxOpacityWithMouse.Text = "100% Opacity     with Mouse";
         this.chkbMaxOpacityWithMouse.CheckedChanged += new System.EventHandler(this.chkbMaxOpacityWithMouse_CheckedChanged);
         // 
         // lblFrameSizeLabel
         // 
         this.lblFrameSizeLabel.Location = new System.Drawing.Point(0, 24);
         this.lblFrameSizeLabel.Name = "lblFrameSizeLabel";
         this.lblFrameSizeLabel.Size = new System.Drawing.Size(40, 24);
         this.lblFrameSizeLabel.TabIndex = 28;
         this.lblFrameSizeLabel.Text = "Frame Size";
         // 
         // trbFrameSize
         // 
         this.trbFrameSize.AutoSize = false;
         this.trbFrameSize.Location = new System.Drawing.Point(48, 32);
         this.trbFrameSize.Maximum = 200;
         this.trbFrameSize.Minimum = 2;
         this.trbFrameSize.Name = "trbFrameSize";
         this.trbFrameSize.Size = new System.Drawing.Size(120, 16);
         this.trbFrameSize.TabIndex = 15;
         this.trbFrameSize.TickFrequency = 25;
         this.trbFrameSize.Value = 100;
         this.trbFrameSize.Scroll += new System.EventHandler(this.trbFrameSize_Scroll);
         // 
         // lblFrameSize
         // 
         this.lblFrameSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblFrameSize.Location = new System.Drawing.Point(168, 32);
         this.lblFrameSize.Name = "lblFrameSize";
         this.lblFrameSize.Size = new System.Drawing.Size(32, 16);
         this.lblFrameSize.TabIndex = 21;
         // 
         // lblAnaScaleLbl
         // 
         this.lblAnaScaleLbl.Location = new System.Drawing.Point(224, 24);
         this.lblAnaScaleLbl.Name = "lblAnaScaleLbl";
         this.lblAnaScaleLbl.Size = new System.Drawing.Size(56, 24);
         this.lblAnaScaleLbl.TabIndex = 28;
         this.lblAnaScaleLbl.Text = "Ana Size";
         this.lblAnaScaleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // trbAnaScale
         // 
         this.trbAnaScale.AutoSize = false;
         this.trbAnaScale.Location = new System.Drawing.Point(280, 32);
         this.trbAnaScale.Maximum = 140;
         this.trbAnaScale.Minimum = 40;
         this.trbAnaScale.Name = "trbAnaScale";
         this.trbAnaScale.Size = new System.Drawing.Size(120, 16);
         this.trbAnaScale.TabIndex = 15;
         this.trbAnaScale.TickFrequency = 13;
         this.trbAnaScale.Value = 40;
         this.trbAnaScale.Scroll += new System.EventHandler(this.trbAnaScale_Scroll);
         // 
         // lblAnaScale
         // 
         this.lblAnaScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblAnaScale.Location = new System.Drawing.Point(400, 32);
         this.lblAnaScale.Name = "lblAnaScale";
         this.lblAnaScale.Size = new System.Drawing.Size(32, 16);
         this.lblAnaScale.TabIndex = 21;
         // 
         // trbCityScale
         // 
         this.trbCityScale.AutoSize = false;
         this.trbCityScale.Location = new System.Drawing.Point(256, 120);
         this.trbCityScale.Maximum = 140;
         this.trbCityScale.Minimum = 75;
         this.trbCityScale.Name = "trbCityScale";
         this.trbCityScale.Size = new System.Drawing.Size(88, 16);
         this.trbCityScale.TabIndex = 15;
         this.trbCityScale.TickFrequency = 10;
         this.trbCityScale.Value = 100;
         this.trbCityScale.Scroll += new System.EventHandler(this.trbCityScale_Scroll);
         // 
         // lblCityScale
         // 
         this.lblCityScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblCityScale.Location = new System.Drawing.Point(344, 120);
         this.lblCityScale.Name = "lblCityScale";
         this.lblCityScale.Size = new System.Drawing.Size(32, 16);
         this.lblCityScale.TabIndex = 21;
         // 
         // lblCityScaleLbl
         // 
         this.lblCityScaleLbl.Location = new System.Drawing.Point(176, 120);
         this.lblCityScaleLbl.Name = "lblCityScaleLbl";
         this.lblCityScaleLbl.Size = new System.Drawing.Size(80, 24);
         this.lblCityScaleLbl.TabIndex = 28;
         this.lblCityScaleLbl.Text = "Location Size:";
         // 
         // trbDateScale
         // 
         this.trbDateScale.AutoSize = false;
         this.trbDateScale.Location = new System.Drawing.Point(256, 96);
         this.trbDateScale.Maximum = 140;
         this.trbDateScale.Minimum = 75;
         this.trbDateScale.Name = "trbDateScale";
         this.trbDateScale.Size = new System.Drawing.Size(88, 16);
         this.trbDateScale.TabIndex = 15;
         this.trbDateScale.TickFrequency = 10;
         this.trbDateScale.Value = 100;
         this.trbDateScale.Scroll += new System.EventHandler(this.trbDateScale_Scroll);
         // 
         // lblDateScale
         // 
         this.lblDateScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblDateScale.Location = new System.Drawing.Point(344, 96);
         this.lblDateScale.Name = "lblDateScale";
         this.lblDateScale.Size = new System.Drawing.Size(32, 16);
         this.lblDateScale.TabIndex = 21;
         // 
         // lblDateScaleLbl
         // 
         this.lblDateScaleLbl.Location = new System.Drawing.Point(192, 96);
         this.lblDateScaleLbl.Name = "lblDateScaleLbl";
         this.lblDateScaleLbl.Size = new System.Drawing.Size(56, 24);
         this.lblDateScaleLbl.TabIndex = 28;
         this.lblDateScaleLbl.Text = "Date Size:";
         // 
         // lblTimeScaleLbl
         // 
         this.lblTimeScaleLbl.Location = new System.Drawing.Point(192, 72);
         this.lblTimeScaleLbl.Name = "lblTimeScaleLbl";
         this.lblTimeScaleLbl.Size = new System.Drawing.Size(64, 24);
         this.lblTimeScaleLbl.TabIndex = 28;
         this.lblTimeScaleLbl.Text = "Time Size:";
         // 
         // lblTimeScale
         // 
         this.lblTimeScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblTimeScale.Location = new System.Drawing.Point(344, 72);
         this.lblTimeScale.Name = "lblTimeScale";
         this.lblTimeScale.Size = new System.Drawing.Size(32, 16);
         this.lblTimeScale.TabIndex = 21;
         // 
         // trbTimeScale
         // 
         this.trbTimeScale.AutoSize = false;
         this.trbTimeScale.Location = new System.Drawing.Point(256, 72);
         this.trbTimeScale.Maximum = 140;
         this.trbTimeScale.Minimum = 75;
         this.trbTimeScale.Name = "trbTimeScale";
         this.trbTimeScale.Size = new System.Drawing.Size(88, 16);
         this.trbTimeScale.TabIndex = 15;
         this.trbTimeScale.TickFrequency = 10;
         this.trbTimeScale.Value = 75;
         this.trbTimeScale.Scroll += new System.EventHandler(this.trbTimeScale_Scroll);
         // 
         // trbClockWidth
         // 
         this.trbClockWidth.AutoSize = false;
         this.trbClockWidth.Location = new System.Drawing.Point(48, 72);
         this.trbClockWidth.Maximum = 130;
         this.trbClockWidth.Minimum = 93;
         this.trbClockWidth.Name = "trbClockWidth";
         this.trbClockWidth.Size = new System.Drawing.Size(88, 16);
         this.trbClockWidth.TabIndex = 15;
         this.trbClockWidth.TickFrequency = 7;
         this.trbClockWidth.Value = 100;
         this.trbClockWidth.Scroll += new System.EventHandler(this.trbClockWidth_Scroll);
         // 
         // lblClockWidthLbl
         // 
         this.lblClockWidthLbl.Location = new System.Drawing.Point(8, 72);
         this.lblClockWidthLbl.Name = "lblClockWidthLbl";
         this.lblClockWidthLbl.Size = new System.Drawing.Size(40, 24);
         this.lblClockWidthLbl.TabIndex = 28;
         this.lblClockWidthLbl.Text = "Width:";
         // 
         // lblClockWidth
         // 
         this.lblClockWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblClockWidth.Location = new System.Drawing.Point(136, 72);
         this.lblClockWidth.Name = "lblClockWidth";
         this.lblClockWidth.Size = new System.Drawing.Size(32, 16);
         this.lblClockWidth.TabIndex = 21;
         // 
         // lblClockHeightLbl
         // 
         this.lblClockHeightLbl.Location = new System.Drawing.Point(8, 96);
         this.lblClockHeightLbl.Name = "lblClockHeightLbl";
         this.lblClockHeightLbl.Size = new System.Drawing.Size(40, 24);
         this.lblClockHeightLbl.TabIndex = 28;
         this.lblClockHeightLbl.Text = "Height:";
         // 
         // lblClockHeight
         // 
         this.lblClockHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lblClockHeight.Location = new System.Drawing.Point(136, 96);
         this.lblClockHeight.Name = "lblClockHeight";
         this.lblClockHeight.Size = new System.Drawing.Size(32, 16);
         this.lblClockHeight.TabIndex = 21;
         // 
         // trbClockHeight
         // 
         this.trbClockHeight.AutoSize = false;
         this.trbClockHeight.Location = new System.Drawing.Point(48, 96);
         this.trbClockHeight.Maximum = 130;
         this.trbClockHeight.Minimum = 93;
         this.trbClockHeight.Name = "trbClockHeight";
         this.trbClockHeight.Size = new System.Drawing.Size(88, 16);
         this.trbClockHeight.TabIndex = 15;
         this.trbClockHeight.TickFrequency = 7;
         this.trbClockHeight.Value = 100;
         this.trbClockHeight.Scroll += new System.EventHandler(this.trbClockHeight_Scroll);
         // 
         // grpbSpecialSettings
         // 
         this.grpbSpecialSettings.Controls.Add(this.label3);
         this.grpbSpecialSettings.Controls.Add(this.btnSpecialSettingsResetToStandard);
         this.grpbSpecialSettings.Controls.Add(this.trbClockWidth);
         this.grpbSpecialSettings.Controls.Add(this.lblClockWidthLbl);
         this.grpbSpecialSettings.Controls.Add(this.lblClockWidth);
         this.grpbSpecialSettings.Controls.Add(this.lblClockHeightLbl);
         this.grpbSpecialSettings.Controls.Add(this.lblClockHeight);
         this.grpbSpecialSettings.Controls.Add(this.trbClockHeight);
         this.grpbSpecialSettings.Controls.Add(this.trbDateScale);
         this.grpbSpecialSettings.Controls.Add(this.lblDateScale);
         this.grpbSpecialSettings.Controls.Add(this.trbCityScale);
         this.grpbSpecialSettings.Controls.Add(this.lblDateScaleLbl);
         this.grpbSpecialSettings.Controls.Add(this.lblCityScale);
         this.grpbSpecialSettings.Controls.Add(this.lblTimeScaleLbl);
         this.grpbSpecialSettings.Controls.Add(this.trbTimeScale);
         this.grpbSpecialSettings.Controls.Add(this.lblTimeScale);
         this.grpbSpecialSettings.Controls.Add(this.lblCityScaleLbl);
         this.grpbSpecialSettings.Controls.Add(this.label4);
         this.grpbSpecialSettings.Location = new System.Drawing.Point(16, 240);
         this.grpbSpecialSettings.Name = "grpbSpecialSettings";
         this.grpbSpecialSettings.Size = new System.Drawing.Size(400, 192);
         this.grpbSpecialSettings.TabIndex = 42;
         this.grpbSpecialSettings.TabStop = false;
         this.grpbSpecialSettings.Text = "Special Settings";
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point(8, 16);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(384, 23);
         this.label3.TabIndex = 30;
         this.label3.Text = "Carfully set this values - Proportions of Sizes can become very bad.";
         this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // btnSpecialSettingsResetToStandard
         // 
         this.btnSpecialSettingsResetToStandard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnSpecialSettingsResetToStandard.Location = new System.Drawing.Point(8, 160);
         this.btnSpecialSettingsResetToStandard.Name = "btnSpecialSettingsResetToStandard";
         this.btnSpecialSettingsResetToStandard.Size = new System.Drawing.Size(368, 23);
         this.btnSpecialSettingsResetToStandard.TabIndex = 29;
         this.btnSpecialSettingsResetToStandard.Text = "Reset To Standard";
         this.btnSpecialSettingsResetToStandard.Click += new System.EventHandler(this.btnSpecialSettingsResetToStandard_Click);
         // 
         // label4
         // 
         this.label4.Location = new System.Drawing.Point(8, 40);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(384, 23);
         this.label4.TabIndex = 30;
         this.label4.Text = "When proportions are bad - press \'Reset to Standard\'";
         this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // chkbAutoStartClock
         // 
         this.chkbAutoStartClock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.chkbAutoStartClock.Location = new System.Drawing.Point(328, 200);
         this.chkbAutoStartClock.Name = "chkbAutoStartClock";
         this.chkbAutoStartClock.TabIndex = 38;
         this.chkbAutoStartClock.Text = "Auto Start Clock";
         this.chkbAutoStartClock.CheckedChanged += new System.EventHandler(this.chkbAutoStartClock_CheckedChanged);
         // 
         // OptionPanel01
         // 
         this.Controls.Add(this.lblAnaScale);
         this.Controls.Add(this.chkbTopMost);
         this.Controls.Add(this.chkbMaxOpacityWithMouse);
         this.Controls.Add(this.grpbSpecialSettings);
         this.Controls.Add(this.lblFrameSizeLabel);
         this.Controls.Add(this.npdClocksInLine);
         this.Controls.Add(this.lblShowClocksEveryLineLable);
         this.Controls.Add(this.chkbShowDayOfTheWeek);
         this.Controls.Add(this.groupBox3);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.updShowClockTempTime);
         this.Controls.Add(this.btnClose);
         this.Controls.Add(this.chkbUseBackgroundPic);
         this.Controls.Add(this.chkbShowClockNames);
         this.Controls.Add(this.grbboxClockType);
         this.Controls.Add(this.trbScale);
         this.Controls.Add(this.lblScale);
         this.Controls.Add(this.lblScalLabel);
         this.Controls.Add(this.chkbShowClockInTraybar);
         this.Controls.Add(this.chkbShowFrame);
         this.Controls.Add(this.chkbFullScreen);
         this.Controls.Add(this.trbOpacity);
         this.Controls.Add(this.lblOpacity);
         this.Controls.Add(this.lblOpacityLable);
         this.Controls.Add(this.trbFrameSize);
         this.Controls.Add(this.lblFrameSize);
         this.Controls.Add(this.lblAnaScaleLbl);
         this.Controls.Add(this.trbAnaScale);
         this.Controls.Add(this.chkbAutoStartClock);
         this.Name = "OptionPanel01";
         this.Size = new System.Drawing.Size(488, 472);
         ((System.ComponentModel.ISupportInitialize)(this.trbScale)).EndInit();
         this.grbboxClockType.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.updShowClockTempTime)).EndInit();
         this.groupBox3.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.npdClocksInLine)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbOpacity)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbFrameSize)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbAnaScale)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbCityScale)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbDateScale)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbTimeScale)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbClockWidth)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trbClockHeight)).EndInit();
         this.grpbSpecialSettings.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Binds the panel to its clock and settings document and loads the current values. Call it
      /// once, before the panel is shown. inInit stays set for the whole load so that handlers
      /// fired by the assignments below can tell a load from a user change. Each of those handlers
      /// still writes the loaded value back into ddoc.
      /// </summary>
      public void Init(IMain main, IDataDoc ddoc)
      {
         inInit = true;

         // Kept so UpdateScaleAndClockType can read ClockModel on every reload, not only here.
         this.main = main;
         combinedClock = main.CombinedClock;
         scManager = combinedClock.ScManager;
         this.ddoc = ddoc;
         // The panel now listens to ddoc for changes made elsewhere. Dispose removes this handler,
         // and it needs ddoc to have been set here.
         ddoc.evUpdateGui += new DelUpdateGui(ddoc_evUpdateGui);

         // Runs after ddoc is assigned, because it reads every value from ddoc.
         UpdateScaleAndClockType();
         // These four values are loaded only here and not in UpdateScaleAndClockType, so a
         // DimensionChanged or FontChanged reload does not refresh them.
         chkbUseBackgroundPic.Checked = combinedClock.UseBackgroundPic;
         chkbShowClockNames.Checked = scManager.ShowClockName;
         chkbShowClockInTraybar.Checked = ddoc.ShowInTrayBar;
         chkbAutoStartClock.Checked = ddoc.AutoStart;

         // Any assignment after this point counts as a user edit, so the tray box would open its
         // dialog.
         inInit = false;
      }

      /// <summary>
      /// Copies the values from ddoc into the controls. Outside the WorldClock model, the size,
      /// scale and opacity controls are hidden and the clock type choice is disabled.
      /// </summary>
      private void UpdateScaleAndClockType()
      {
         // Skipped while a handler of this panel is writing to ddoc. This keeps a change
         // notification caused by that write from resetting controls in the middle of the user's
         // edit.
         if (inAction) return;
         // Either branch is followed by the braced block below, which always runs, so hidden bars
         // are still given values from ddoc and still need them in range.
         if (main.ClockModel != ClockModels.GraphicMode)
         {
            trbScale.Visible = false;
            trbAnaScale.Visible = false;
            trbClockWidth.Visible = false;
            trbClockHeight.Visible = false;
            trbTimeScale.Visible = false;
            trbDateScale.Visible = false;
            trbCityScale.Visible = false;
            trbFrameSize.Visible = false;
            lblFrameSize.Visible = false;
            lblFrameSizeLabel.Visible = false;
            lblScale.Visible = false;
            lblAnaScale.Visible = false;
            lblClockWidth.Visible = false;
            lblClockHeight.Visible = false;
            lblTimeScale.Visible = false;
            lblDateScale.Visible = false;
            lblCityScale.Visible = false;
            trbOpacity.Visible = false;
            lblOpacity.Visible = false;
            lblScalLabel.Visible = false;
            lblAnaScaleLbl.Visible = false;
            lblClockWidthLbl.Visible = false;
            lblClockHeightLbl.Visible = false;
            lblTimeScaleLbl.Visible = false;
            lblDateScaleLbl.Visible = false;
            lblCityScaleLbl.Visible = false;
            lblOpacityLable.Visible = false;
            // These two are disabled rather than hidden, so they stay on screen and show the
            // loaded values.
            chkbMaxOpacityWithMouse.Enabled = false;
            grbboxClockType.Enabled = false;
            npdClocksInLine.Visible = false;
            lblShowClocksEveryLineLable.Visible = false;
            // Hiding the group also hides the reset button and the five special settings bars
            // inside it.
            grpbSpecialSettings.Visible = false;
         }
         else
            chkbShowDayOfTheWeek.Enabled = false;

         {
            // Track bars store the factor times 100, and the cast truncates: 1.25 becomes 125.
            // Assigning a Value outside Minimum..Maximum throws, so ddoc values must stay in each
            // bar's range. For this bar that is 0.5..10.
            trbScale.Value = (int) (ddoc.Scale * 100.0f);
            // "##.##" drops a leading zero and trailing zeros: 1.0 shows as "1", 0.5 as ".5".
            lblScale.Text = ddoc.Scale.ToString("##.##");

            // Clamped to the bar's minimum of 2: a FrameScale of 0.01 gives 1, which becomes 2.
            trbFrameSize.Value = Math.Max(2, (int) (ddoc.FrameScale * 100.0f));
            // The frame bar spans 2..200, so FrameScale maps to 0.02..2; 1.0 shows as "1" and puts
            // the bar at 100.
            lblFrameSize.Text = ddoc.FrameScale.ToString("##.##");

            // The analog bar spans 40..140, so AnaScale must lie in 0.4..1.4.
            trbAnaScale.Value = (int) (ddoc.AnaScale * 100.0f);
            lblAnaScale.Text = ddoc.AnaScale.ToString("##.##");

            // Width and height bars span 93..130, so these values must lie in 0.93..1.3; 0.95
            // shows as ".95".
            trbClockWidth.Value = (int) (ddoc.ClockWidth * 100.0f);
            lblClockWidth.Text = ddoc.ClockWidth.ToString("##.##");

            trbClockHeight.Value = (int) (ddoc.ClockHeight * 100.0f);
            lblClockHeight.Text = ddoc.ClockHeight.ToString("##.##");

            // Time, date and location bars span 75..140, so these three values must lie in
            // 0.75..1.4.
            trbTimeScale.Value = (int) (ddoc.TimeScale * 100.0f);
            lblTimeScale.Text = ddoc.TimeScale.ToString("##.##");

            trbDateScale.Value = (int) (ddoc.DateScale*100.0f);
            lblDateScale.Text = ddoc.DateScale.ToString("##.##");

            trbCityScale.Value = (int) (ddoc.CityScale*100.0f);
            lblCityScale.Text = ddoc.CityScale.ToString("##.##");

            // Opacity is held as a whole percent, 2..100, with no scaling.
            trbOpacity.Value = ddoc.Opacity;
            // A value of 50 shows as "50" and 100 as "100".
            lblOpacity.Text = ddoc.Opacity.ToString("##");
            // CheckedChanged fires only when the value differs, so a changed value here runs its
            // handler, which writes the same value back to ddoc under inAction.
            chkbTopMost.Checked = ddoc.TopMost;
            chkbMaxOpacityWithMouse.Checked = ddoc.MaxOpacityWithMouse;

            // A ClockType value not listed here leaves the radio buttons as they are.
            switch (ddoc.ClockType)
            {
               // Checking one radio button clears the others in its group box, so each button's
               // handler fires; only the newly checked one writes ClockType.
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

            // The "Show Date" box maps onto DateSize: checked means Big, unchecked means Small.
            if (ddoc.DateSize == DateSize.Big)
               chkbShowDate.Checked = true;
            else
               chkbShowDate.Checked = false;

            // A DateFormat other than these three leaves the date radio buttons as they are.
            if (ddoc.DateFormat == DateFormat.International)
               rdbDateFormatInternational.Checked = true;
            else if (ddoc.DateFormat == DateFormat.Point)
               rdbDateFormatPoint.Checked = true;
            else if (ddoc.DateFormat == DateFormat.Slash)
               rdbDateFormatSlash.Checked = true;

            // Loaded even in GraphicMode, where the box is disabled and the user cannot change it.
            chkbShowDayOfTheWeek.Checked = ddoc.ShowDayOfWeek;

            // The frame, full screen, background picture and clock name boxes are hidden by the
            // designer, but they are still loaded and their handlers still write.
            chkbShowFrame.Checked = ddoc.ShowFrame;

            // ClocksInLine must be within 1..50 and ShowClockTempTime within 1..30, or the
            // assignment throws.
            npdClocksInLine.Value = ddoc.ClocksInLine;

            chkbFullScreen.Checked = ddoc.FullScreen;

            // A changed Value raises ValueChanged, which writes the number back to ddoc.
            updShowClockTempTime.Value = ddoc.ShowClockTempTime;
         }
      }

      /// <summary>
      /// A user move stores bar value / 100 in ddoc: 150 gives a Scale of 1.5. The other scale
      /// handlers follow the same pattern.
      /// </summary>
      private void trbScale_Scroll(object sender, System.EventArgs e)
      {
         // Example: a bar value of 75 gives 0.75, shown as ".75" and stored as Scale 0.75.
         inAction = true;
         float val = ((float) trbScale.Value)/100.0f;
         lblScale.Text = val.ToString("##.##");
         // The label is updated before the ddoc write, so it is already current if the write
         // raises a notification.
         ddoc.Scale = val;
         inAction = false;
      }

      /// <summary>
      /// Opacity is passed through as a whole percent, 2..100, with no division by 100.
      /// </summary>
      private void trbOpacity_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         int val = trbOpacity.Value;
         lblOpacity.Text = val.ToString("##");
         ddoc.Opacity = val;

         inAction = false;
      }

      /// <summary>
      /// The flag covers the write, so a reload triggered by it is skipped.
      /// </summary>
      private void chkbTopMost_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         ddoc.TopMost = chkbTopMost.Checked;
         inAction = false;
      }

      /// <summary>
      /// CheckedChanged fires on both the button that loses the check and the one that gains it.
      /// Only the checked one writes, so ddoc gets exactly one ClockType per switch.
      /// </summary>
      private void rdbClockTypeDigital_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         if (rdbClockTypeDigital.Checked)
            ddoc.ClockType = ClockType.Digital;

         inAction = false;
      }

      private void rdbClockTypeAnalog_CheckedChanged(object sender, System.EventArgs e)
      {
         // Same pattern as the digital button: it writes only when this button gains the check.
         inAction = true;
         if (rdbClockTypeAnalog.Checked)
            ddoc.ClockType = ClockType.Analog;
         inAction = false;
      }

      private void rdbClockTypeAnaDigi_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         if (rdbClockTypeAnaDigi.Checked)
            ddoc.ClockType = ClockType.AnalogDigital;
         inAction = false;
      }

      /// <summary>
      /// Writes combinedClock directly rather than ddoc and sets no flag; it also runs during Init
      /// when the loaded value differs from the designer default.
      /// </summary>
      private void chkbUseBackgroundPic_CheckedChanged(object sender, System.EventArgs e)
      {
         combinedClock.UseBackgroundPic = chkbUseBackgroundPic.Checked;
      }

      /// <summary>
      /// Writes scManager directly; the box is hidden, so only a load changes it.
      /// </summary>
      private void chkbShowClockNames_CheckedChanged(object sender, System.EventArgs e)
      {
         scManager.ShowClockName = chkbShowClockNames.Checked;
      }

      /// <summary>
      /// Notifications raised by this panel are ignored. Only DimensionChanged and FontChanged reload the
      /// controls.
      /// </summary>
      private void ddoc_evUpdateGui(object sender, UpdateIds updateId)
      {
         if (sender == this)
            return;

         // Any other update id leaves the controls as they are.
         if (updateId == UpdateIds.DimensionChanged || updateId == UpdateIds.FontChanged)
         {
            UpdateScaleAndClockType();
         }
      }

      /// <summary>
      /// The info dialog appears only when the user changes the box, not while Init loads it. It is
      /// modal and owned by this panel.
      /// </summary>
      private void chkbShowClockInTraybar_CheckedChanged(object sender, System.EventArgs e)
      {
         // ShowDialog blocks until the dialog closes, and inAction stays true all that time, so
         // reloads requested meanwhile are skipped.
         inAction = true;

         ddoc.ShowInTrayBar = chkbShowClockInTraybar.Checked;

         if (!inInit)
         {
            InfoDlg infDlg = new InfoDlg();
            infDlg.ShowDialog(this);
         }
         inAction = false;
      }

      /// <summary>
      /// The panel must be hosted in a form, because ParentForm is closed directly.
      /// </summary>
      private void btnClose_Click(object sender, System.EventArgs e)
      {
         // Closes the whole host form, not only this panel.
         ParentForm.Close();
      }

      private void chkbShowFrame_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;

         ddoc.ShowFrame = chkbShowFrame.Checked;

         inAction = false;
      }

      private void chkbFullScreen_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;

         // The box is hidden by the designer, so this write happens only when a load or reload
         // changes its value.
         ddoc.FullScreen = chkbFullScreen.Checked;

         inAction = false;
      }

      private void updShowClockTempTime_ValueChanged(object sender, System.EventArgs e)
      {
         inAction = true;

         // The control has range 1..30 and no decimal places, so the cast to int loses nothing; 3
         // stays 3.
         ddoc.ShowClockTempTime = (int) updShowClockTempTime.Value;

         inAction = false;
      }

      /// <summary>
      /// Like the clock type buttons, only the newly checked date format is written.
      /// </summary>
      private void rdbDateFormatInternational_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         if (rdbDateFormatInternational.Checked)
            ddoc.DateFormat = DateFormat.International;

         inAction = false;
      }

      private void rdbDateFormatPoint_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         if (rdbDateFormatPoint.Checked)
            ddoc.DateFormat = DateFormat.Point;
         inAction = false;
      }

      private void rdbDateFormatSlash_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         if (rdbDateFormatSlash.Checked)
            ddoc.DateFormat = DateFormat.Slash;
         inAction = false;
      }

      private void chkbShowDayOfTheWeek_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         ddoc.ShowDayOfWeek = chkbShowDayOfTheWeek.Checked;
         inAction = false;
      }

      private void npdClocksInLine_ValueChanged(object sender, System.EventArgs e)
      {
         inAction = true;

         // Range 1..50, with whole steps only, so the cast keeps the value as it is.
         ddoc.ClocksInLine = (int) npdClocksInLine.Value;
         inAction = false;
      }

      private void chkbMaxOpacityWithMouse_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;

         ddoc.MaxOpacityWithMouse = chkbMaxOpacityWithMouse.Checked;
         inAction = false;
      }

      /// <summary>
      /// Raised when the mouse enters the opacity bar, with the bar itself as sender.
      /// </summary>
      public EventHandler evCtrlMouseEnter;

      private void trbOpacity_MouseEnter(object sender, EventArgs e)
      {
         // The null check is needed because calling an unassigned delegate throws; with no
         // listener the mouse entering does nothing.
         if (evCtrlMouseEnter != null)
            evCtrlMouseEnter (trbOpacity, EventArgs.Empty);
      }

      /// <summary>
      /// Raised when the mouse leaves the opacity bar, with the bar itself as sender.
      /// </summary>
      public EventHandler evCtrlMouseLeave;

      private void trbOpacity_MouseLeave(object sender, EventArgs e)
      {
         // Same null check as for mouse enter; with no listener nothing is raised.
         if (evCtrlMouseLeave != null)
            evCtrlMouseLeave (trbOpacity, EventArgs.Empty);
      }

      /// <summary>
      /// Example: a bar value of 150 gives 1.5, shown as "1.5"; the bar minimum of 2 gives 0.02.
      /// </summary>
      private void trbFrameSize_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbFrameSize.Value)/100.0f;
         lblFrameSize.Text = val.ToString("##.##");
         ddoc.FrameScale = val;
         inAction = false;
      }

      /// <summary>
      /// The bar spans 40..140, so AnaScale ends up in 0.4..1.4; 40 gives ".4".
      /// </summary>
      private void trbAnaScale_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbAnaScale.Value)/100.0f;
         lblAnaScale.Text = val.ToString("##.##");
         ddoc.AnaScale = val;
         inAction = false;
      }

      /// <summary>
      /// Spans 75..140, so TimeScale becomes 0.75..1.4.
      /// </summary>
      private void trbTimeScale_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbTimeScale.Value)/100.0f;
         lblTimeScale.Text = val.ToString("##.##");
         ddoc.TimeScale = val;
         inAction = false;
      }

      /// <summary>
      /// Spans 75..140; 100 stores a CityScale of 1.
      /// </summary>
      private void trbCityScale_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbCityScale.Value)/100.0f;
         lblCityScale.Text = val.ToString("##.##");
         ddoc.CityScale = val;
         inAction = false;
      }

      /// <summary>
      /// Spans 75..140; 120 stores a DateScale of 1.2, shown as "1.2".
      /// </summary>
      private void trbDateScale_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbDateScale.Value)/100.0f;
         lblDateScale.Text = val.ToString("##.##");
         ddoc.DateScale = val;
         inAction = false;
      }

      /// <summary>
      /// Spans 93..130; 93 stores 0.93, shown as ".93".
      /// </summary>
      private void trbClockWidth_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbClockWidth.Value)/100.0f;
         lblClockWidth.Text = val.ToString("##.##");
         ddoc.ClockWidth = val;
         inAction = false;
      }

      /// <summary>
      /// Same mapping as width: 130 stores 1.3.
      /// </summary>
      private void trbClockHeight_Scroll(object sender, System.EventArgs e)
      {
         inAction = true;
         float val = ((float) trbClockHeight.Value)/100.0f;
         lblClockHeight.Text = val.ToString("##.##");
         ddoc.ClockHeight = val;
         inAction = false;
      }

      private void chkbShowDate_CheckedChanged(object sender, System.EventArgs e)
      {
         inAction = true;
         // Unchecked writes DateSize.None; on reload any value but Big, None included, leaves the
         // box unchecked.
         if (chkbShowDate.Checked)
            ddoc.DateSize = DateSize.Big;
         else
            ddoc.DateSize = DateSize.None;
         inAction = false;
      }

      /// <summary>
      /// Setting Value in code does not raise Scroll, so each label and ddoc value is set here by
      /// hand. Only the five special settings return to 1.0. Scale, frame size, analog size and
      /// opacity keep their values.
      /// </summary>
      private void btnSpecialSettingsResetToStandard_Click(object sender, EventArgs e)
      {
         // The flag stays set across all five writes, so a reload raised by one of them cannot
         // overwrite bars not yet reset.
         inAction = true;

         trbCityScale.Value = 100;
         // 1 formatted with "##.##" shows as "1", the same text a user gets by moving the bar to
         // 100.
         lblCityScale.Text = 1f.ToString("##.##");
         ddoc.CityScale = 1f;

         trbDateScale.Value = 100;
         lblDateScale.Text = 1f.ToString("##.##");
         ddoc.DateScale = 1f;

         trbTimeScale.Value = 100;
         lblTimeScale.Text = 1f.ToString("##.##");
         ddoc.TimeScale = 1f;

         trbClockWidth.Value = 100;
         lblClockWidth.Text = 1f.ToString("##.##");
         // The integer 1 converts to the float 1.0, the same value the other three resets store.
         ddoc.ClockWidth = 1;

         trbClockHeight.Value = 100;
         lblClockHeight.Text = 1f.ToString("##.##");
         ddoc.ClockHeight = 1;

         inAction = false;
      }

      /// <summary>
      /// Skipped during InitializeComponent and during Init, where ddoc may be unset or the value
      /// is only being loaded.
      /// </summary>
      private void chkbAutoStartClock_CheckedChanged(object sender, EventArgs e)
      {
         if (inConstruction) return;
         if (inInit) return;

         // Reached only for a user click; the two checks above return during construction and
         // loading.
         inAction = true;
         ddoc.AutoStart = chkbAutoStartClock.Checked;

         // The box is re-read from ddoc.AutoStart so it shows what was actually stored. inInit
         // makes the CheckedChanged raised by this assignment return at once instead of writing
         // again.
         inInit = true;
         chkbAutoStartClock.Checked = ddoc.AutoStart;
         inInit = false;

         inAction = false;
      }
   }
}
