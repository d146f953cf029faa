/*
 * Provides an options page that edits the sound settings held in a data document's sound
 * descriptor. Init takes the descriptor and the shared alarm sound manager, and UpdateAll then
 * copies every setting into the controls. While it does so, the inUpdate flag keeps the change
 * handlers from writing back. After that, each handler writes one value into the descriptor, and
 * some handlers re-run the enabling logic in EnableSound, EnableAudio and EnableSpeech. The test
 * buttons lock the panel and the parent form's control box and start playback through the manager.
 * The manager's ready event, or a second click for the cycle test, unlocks them again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using PrilaZo.InterfSc;
using PrilaZo.Sound01;

namespace PrilaZo.OptionsComp01.Sound
{
	/// <summary>
	/// The constructor only builds the controls, so Init must be called before any handler can run,
	/// and UnInit should follow when the page is left.
	/// </summary>
	internal class SoundPanel : UserControl
	{
		private System.Windows.Forms.GroupBox          groupBox1;
        private System.Windows.Forms.RadioButton       rdbSimpleBeep;
        private System.Windows.Forms.RadioButton       rdbAudioBeep;
        private System.Windows.Forms.TextBox           txAudioFileName;
        private System.Windows.Forms.Button            btnSelectAudioFile;
        private System.Windows.Forms.Label             label2;
        private System.Windows.Forms.NumericUpDown     nupBeeps;
        private System.Windows.Forms.GroupBox          groupBox2;
        private System.Windows.Forms.CheckBox          chkbSpeechOn;
        private System.Windows.Forms.CheckBox          chkbSpeakTime;
        private System.Windows.Forms.CheckBox          chkbSpeakLocation;
        private System.Windows.Forms.ComboBox          cbxOrder;
        private System.Windows.Forms.CheckBox          chkbSoudOn;
        private System.Windows.Forms.CheckBox          chkbSpeakMessage;
        private System.Windows.Forms.Button            btnStandardFile;
        private System.Windows.Forms.Button            btnWindowsAudioFiles;
        private System.Windows.Forms.OpenFileDialog    openFileDialogMedia;
        private System.Windows.Forms.OpenFileDialog    openFileDialog01;
        private System.Windows.Forms.CheckBox          chkbSpeakAm;
        private System.Windows.Forms.CheckBox          chkbSpeakPm;
        private System.Windows.Forms.Label             lblAudioFile;
        private System.Windows.Forms.CheckBox          chkbSpeakIts;
        private System.Windows.Forms.Label             label1;
        private System.Windows.Forms.NumericUpDown     nupSingleAlarmPauseTime;
        private System.Windows.Forms.RadioButton       rdbNoBeep;
        private System.Windows.Forms.Button            btnTestBeep;
        private System.Windows.Forms.Button            btnTestSpeech;
        private System.Windows.Forms.TrackBar          trbRate;
        private System.Windows.Forms.TrackBar          trbVolue;
        private System.Windows.Forms.Button            btnDefaultRate;
        private System.Windows.Forms.Button            btnDefaultVolume;
        private System.Windows.Forms.Button            btnTestAll;
        private System.Windows.Forms.Button btnCycleTest;
        private System.Windows.Forms.Label             lblOrder;
        private System.Windows.Forms.Label             lblRate;
        private System.Windows.Forms.Label             lblVolume;

        /// <summary>
        /// Taken from the document in Init, and written to directly by every change handler, so
        /// edits take effect as they are made without a separate save step.
        /// </summary>
        private SoundDescriptor        soundDescriptor;
        /// <summary>
        /// Shared instance, so its event subscription and alarm state reach beyond this panel.
        /// </summary>
        private AlarmSoundManager      alarmSoundManager;
        private IDataDoc               doc;


		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Guards the change handlers while UpdateAll pushes descriptor values into the controls.
		/// </summary>
		private bool inUpdate = false;
		/// <summary>
		/// Exposed through IsPlaying and set only by EnableParent.
		/// </summary>
		private bool isPlaying = false;
		/// <summary>
		/// Separate from inUpdate so that only the Speech On handler is blocked while it unchecks
		/// its own box.
		/// </summary>
		private bool inChangeing = false;
		
		public SoundPanel()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
		    if( disposing )
		    {
		       if(components != null) components.Dispose();
		    }
		    base.Dispose( disposing );
		}
#region Designer
	/// <summary>
	/// Sets the value ranges that UpdateAll's assignments must fit: beeps 1 to 5, pause time 0 to
	/// 10, rate -10 to 10 and volume 0 to 100. It also wires each change handler below.
	/// </summary>
	private void InitializeComponent()
	 {
		 this.groupBox1 = new System.Windows.Forms.GroupBox();
		 this.lblAudioFile = new System.Windows.Forms.Label();
		 this.btnSelectAudioFile = new System.Windows.Forms.Button();
		 this.txAudioFileName = new System.Windows.Forms.TextBox();
		 this.rdbSimpleBeep = new System.Windows.Forms.RadioButton();
		 this.rdbAudioBeep = new System.Windows.Forms.RadioButton();
		 this.btnStandardFile = new System.Windows.Forms.Button();
		 this.btnWindowsAudioFiles = new System.Windows.Forms.Button();
		 this.rdbNoBeep = new System.Windows.Forms.RadioButton();
		 this.btnTestBeep = new System.Windows.Forms.Button();
		 this.nupBeeps = new System.Windows.Forms.NumericUpDown();
		 this.label2 = new System.Windows.Forms.Label();
		 this.chkbSoudOn = new System.Windows.Forms.CheckBox();
		 this.groupBox2 = new System.Windows.Forms.GroupBox();
		 this.btnDefaultRate = new System.Windows.Forms.Button();
		 this.lblRate = new System.Windows.Forms.Label();
		 this.trbRate = new System.Windows.Forms.TrackBar();
		 this.lblOrder = new System.Windows.Forms.Label();
		 this.cbxOrder = new System.Windows.Forms.ComboBox();
		 this.chkbSpeechOn = new System.Windows.Forms.CheckBox();
		 this.chkbSpeakTime = new System.Windows.Forms.CheckBox();
		 this.chkbSpeakLocation = new System.Windows.Forms.CheckBox();
		 this.chkbSpeakMessage = new System.Windows.Forms.CheckBox();
		 this.chkbSpeakAm = new System.Windows.Forms.CheckBox();
		 this.chkbSpeakPm = new System.Windows.Forms.CheckBox();
		 this.chkbSpeakIts = new System.Windows.Forms.CheckBox();
		 this.btnTestSpeech = new System.Windows.Forms.Button();
		 this.lblVolume = new System.Windows.Forms.Label();
		 this.trbVolue = new System.Windows.Forms.TrackBar();
		 this.btnDefaultVolume = new System.Windows.Forms.Button();
		 this.btnTestAll = new System.Windows.Forms.Button();
		 this.openFileDialog01 = new System.Windows.Forms.OpenFileDialog();
		 this.openFileDialogMedia = new System.Windows.Forms.OpenFileDialog();
		 this.label1 = new System.Windows.Forms.Label();
		 this.nupSingleAlarmPauseTime = new System.Windows.Forms.NumericUpDown();
		 this.btnCycleTest = new System.Windows.Forms.Button();
		 this.groupBox1.SuspendLayout();
		 ((System.ComponentModel.ISupportInitialize)(this.nupBeeps)).BeginInit();
		 this.groupBox2.SuspendLayout();
		 ((System.ComponentModel.ISupportInitialize)(this.trbRate)).BeginInit();
		 ((System.ComponentModel.ISupportInitialize)(this.trbVolue)).BeginInit();
		 ((System.ComponentModel.ISupportInitialize)(this.nupSingleAlarmPauseTime)).BeginInit();
		 this.SuspendLayout();
		 // 
		 // groupBox1
		 // 
		 this.groupBox1.Controls.Add(this.lblAudioFile);
		 this.groupBox1.Controls.Add(this.btnSelectAudioFile);
		 this.groupBox1.Controls.Add(this.txAudioFileName);
		 this.groupBox1.Controls.Add(this.rdbSimpleBeep);
		 this.groupBox1.Controls.Add(this.rdbAudioBeep);
		 this.groupBox1.Controls.Add(this.btnStandardFile);
		 this.groupBox1.Controls.Add(this.btnWindowsAudioFiles);
		 this.groupBox1.Controls.Add(this.rdbNoBeep);
		 this.groupBox1.Controls.Add(this.btnTestBeep);
		 this.groupBox1.Controls.Add(this.nupBeeps);
		 this.groupBox1.Controls.Add(this.label2);
		 this.groupBox1.Location = new System.Drawing.Point(8, 8);
		 this.groupBox1.Name = "groupBox1";
		 this.groupBox1.Size = new System.Drawing.Size(384, 112);
		 this.groupBox1.TabIndex = 0;
		 this.groupBox1.TabStop = false;
		 this.groupBox1.Text = "Select Beep";
		 // 
		 // lblAudioFile
		 // 
		 this.lblAudioFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.lblAudioFile.Location = new System.Drawing.Point(16, 48);
		 this.lblAudioFile.Name = "lblAudioFile";
		 this.lblAudioFile.Size = new System.Drawing.Size(56, 23);
		 this.lblAudioFile.TabIndex = 3;
		 this.lblAudioFile.Text = "Audio File";
		 // 
		 // btnSelectAudioFile
		 // 
		 this.btnSelectAudioFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnSelectAudioFile.Location = new System.Drawing.Point(312, 48);
		 this.btnSelectAudioFile.Name = "btnSelectAudioFile";
		 this.btnSelectAudioFile.Size = new System.Drawing.Size(56, 23);
		 this.btnSelectAudioFile.TabIndex = 2;
		 this.btnSelectAudioFile.Text = "Select";
		 this.btnSelectAudioFile.Click += new System.EventHandler(this.btnSelectAudioFile_Click);
		 // 
		 // txAudioFileName
		 // 
		 this.txAudioFileName.Location = new System.Drawing.Point(88, 48);
		 this.txAudioFileName.Name = "txAudioFileName";
		 this.txAudioFileName.ReadOnly = true;
		 this.txAudioFileName.Size = new System.Drawing.Size(216, 20);
		 this.txAudioFileName.TabIndex = 1;
		 this.txAudioFileName.Text = "";
		 // 
		 // rdbSimpleBeep
		 // 
		 this.rdbSimpleBeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.rdbSimpleBeep.Location = new System.Drawing.Point(16, 16);
		 this.rdbSimpleBeep.Name = "rdbSimpleBeep";
		 this.rdbSimpleBeep.Size = new System.Drawing.Size(88, 24);
		 this.rdbSimpleBeep.TabIndex = 0;
		 this.rdbSimpleBeep.Text = "Simple Beep";
		 this.rdbSimpleBeep.CheckedChanged += new System.EventHandler(this.rdbSimpleBeep_CheckedChanged);
		 // 
		 // rdbAudioBeep
		 // 
		 this.rdbAudioBeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.rdbAudioBeep.Location = new System.Drawing.Point(112, 16);
		 this.rdbAudioBeep.Name = "rdbAudioBeep";
		 this.rdbAudioBeep.Size = new System.Drawing.Size(88, 24);
		 this.rdbAudioBeep.TabIndex = 0;
		 this.rdbAudioBeep.Text = "Audio Beep";
		 this.rdbAudioBeep.CheckedChanged += new System.EventHandler(this.rdbAudioBeep_CheckedChanged);
		 // 
		 // btnStandardFile
		 // 
		 this.btnStandardFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnStandardFile.Location = new System.Drawing.Point(160, 80);
		 this.btnStandardFile.Name = "btnStandardFile";
		 this.btnStandardFile.Size = new System.Drawing.Size(80, 23);
		 this.btnStandardFile.TabIndex = 2;
		 this.btnStandardFile.Text = "Standard File";
		 this.btnStandardFile.Click += new System.EventHandler(this.btnStandardFile_Click);
		 // 
		 // btnWindowsAudioFiles
		 // 
		 this.btnWindowsAudioFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnWindowsAudioFiles.Location = new System.Drawing.Point(248, 80);
		 this.btnWindowsAudioFiles.Name = "btnWindowsAudioFiles";
		 this.btnWindowsAudioFiles.Size = new System.Drawing.Size(120, 23);
		 this.btnWindowsAudioFiles.TabIndex = 2;
		 this.btnWindowsAudioFiles.Text = "Windows Audio Files";
		 this.btnWindowsAudioFiles.Click += new System.EventHandler(this.btnWindowsAudioFiles_Click);
		 // 
		 // rdbNoBeep
		 // 
		 this.rdbNoBeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.rdbNoBeep.Location = new System.Drawing.Point(208, 16);
		 this.rdbNoBeep.Name = "rdbNoBeep";
		 this.rdbNoBeep.Size = new System.Drawing.Size(72, 24);
		 this.rdbNoBeep.TabIndex = 0;
		 this.rdbNoBeep.Text = "No Beep";
		 this.rdbNoBeep.CheckedChanged += new System.EventHandler(this.rdbNoBeep_CheckedChanged);
		 // 
		 // btnTestBeep
		 // 
		 this.btnTestBeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnTestBeep.Location = new System.Drawing.Point(16, 80);
		 this.btnTestBeep.Name = "btnTestBeep";
		 this.btnTestBeep.Size = new System.Drawing.Size(128, 23);
		 this.btnTestBeep.TabIndex = 2;
		 this.btnTestBeep.Text = "Test Beep";
		 this.btnTestBeep.Click += new System.EventHandler(this.btnTestBeep_Click);
		 // 
		 // nupBeeps
		 // 
		 this.nupBeeps.Location = new System.Drawing.Point(328, 20);
		 this.nupBeeps.Maximum = new System.Decimal(new int[] {
																  5,
																  0,
																  0,
																  0});
		 this.nupBeeps.Minimum = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
		 this.nupBeeps.Name = "nupBeeps";
		 this.nupBeeps.ReadOnly = true;
		 this.nupBeeps.Size = new System.Drawing.Size(48, 20);
		 this.nupBeeps.TabIndex = 5;
		 this.nupBeeps.Value = new System.Decimal(new int[] {
																1,
																0,
																0,
																0});
		 this.nupBeeps.ValueChanged += new System.EventHandler(this.nupBeeps_ValueChanged);
		 // 
		 // label2
		 // 
		 this.label2.Location = new System.Drawing.Point(280, 22);
		 this.label2.Name = "label2";
		 this.label2.Size = new System.Drawing.Size(40, 23);
		 this.label2.TabIndex = 4;
		 this.label2.Text = "Beeps";
		 // 
		 // chkbSoudOn
		 // 
		 this.chkbSoudOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSoudOn.Location = new System.Drawing.Point(8, 368);
		 this.chkbSoudOn.Name = "chkbSoudOn";
		 this.chkbSoudOn.Size = new System.Drawing.Size(80, 24);
		 this.chkbSoudOn.TabIndex = 1;
		 this.chkbSoudOn.Text = "Sound On";
		 this.chkbSoudOn.CheckedChanged += new System.EventHandler(this.chkbSoudOn_CheckedChanged);
		 // 
		 // groupBox2
		 // 
		 this.groupBox2.Controls.Add(this.btnDefaultRate);
		 this.groupBox2.Controls.Add(this.lblRate);
		 this.groupBox2.Controls.Add(this.trbRate);
		 this.groupBox2.Controls.Add(this.lblOrder);
		 this.groupBox2.Controls.Add(this.cbxOrder);
		 this.groupBox2.Controls.Add(this.chkbSpeechOn);
		 this.groupBox2.Controls.Add(this.chkbSpeakTime);
		 this.groupBox2.Controls.Add(this.chkbSpeakLocation);
		 this.groupBox2.Controls.Add(this.chkbSpeakMessage);
		 this.groupBox2.Controls.Add(this.chkbSpeakAm);
		 this.groupBox2.Controls.Add(this.chkbSpeakPm);
		 this.groupBox2.Controls.Add(this.chkbSpeakIts);
		 this.groupBox2.Controls.Add(this.btnTestSpeech);
		 this.groupBox2.Controls.Add(this.lblVolume);
		 this.groupBox2.Controls.Add(this.trbVolue);
		 this.groupBox2.Controls.Add(this.btnDefaultVolume);
		 this.groupBox2.Controls.Add(this.btnTestAll);
		 this.groupBox2.Location = new System.Drawing.Point(16, 128);
		 this.groupBox2.Name = "groupBox2";
		 this.groupBox2.Size = new System.Drawing.Size(384, 192);
		 this.groupBox2.TabIndex = 6;
		 this.groupBox2.TabStop = false;
		 this.groupBox2.Text = "Speech";
		 // 
		 // btnDefaultRate
		 // 
		 this.btnDefaultRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnDefaultRate.Location = new System.Drawing.Point(320, 116);
		 this.btnDefaultRate.Name = "btnDefaultRate";
		 this.btnDefaultRate.Size = new System.Drawing.Size(48, 23);
		 this.btnDefaultRate.TabIndex = 19;
		 this.btnDefaultRate.Text = "Default";
		 this.btnDefaultRate.Click += new System.EventHandler(this.btnDefaultRate_Click);
		 // 
		 // lblRate
		 // 
		 this.lblRate.Location = new System.Drawing.Point(152, 120);
		 this.lblRate.Name = "lblRate";
		 this.lblRate.Size = new System.Drawing.Size(48, 23);
		 this.lblRate.TabIndex = 18;
		 this.lblRate.Text = "Rate:";
		 // 
		 // trbRate
		 // 
		 this.trbRate.AutoSize = false;
		 this.trbRate.Location = new System.Drawing.Point(208, 120);
		 this.trbRate.Minimum = -10;
		 this.trbRate.Name = "trbRate";
		 this.trbRate.Size = new System.Drawing.Size(104, 16);
		 this.trbRate.TabIndex = 17;
		 this.trbRate.Scroll += new System.EventHandler(this.trbRate_Scroll);
		 // 
		 // lblOrder
		 // 
		 this.lblOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.lblOrder.Location = new System.Drawing.Point(16, 88);
		 this.lblOrder.Name = "lblOrder";
		 this.lblOrder.Size = new System.Drawing.Size(48, 23);
		 this.lblOrder.TabIndex = 2;
		 this.lblOrder.Text = "Order";
		 // 
		 // cbxOrder
		 // 
		 this.cbxOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		 this.cbxOrder.Items.AddRange(new object[] {
													   "Location - Time - Message",
													   "Time - Location - Message",
													   "Message - Location - Time",
													   "Message - Time - Location"});
		 this.cbxOrder.Location = new System.Drawing.Point(80, 88);
		 this.cbxOrder.Name = "cbxOrder";
		 this.cbxOrder.Size = new System.Drawing.Size(208, 21);
		 this.cbxOrder.TabIndex = 1;
		 this.cbxOrder.SelectionChangeCommitted += new System.EventHandler(this.cbxOrder_SelectionChangeCommitted);
		 // 
		 // chkbSpeechOn
		 // 
		 this.chkbSpeechOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeechOn.Location = new System.Drawing.Point(16, 24);
		 this.chkbSpeechOn.Name = "chkbSpeechOn";
		 this.chkbSpeechOn.TabIndex = 0;
		 this.chkbSpeechOn.Text = "Speech On";
		 this.chkbSpeechOn.CheckedChanged += new System.EventHandler(this.chkbSpeechOn_CheckedChanged);
		 // 
		 // chkbSpeakTime
		 // 
		 this.chkbSpeakTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeakTime.Location = new System.Drawing.Point(16, 56);
		 this.chkbSpeakTime.Name = "chkbSpeakTime";
		 this.chkbSpeakTime.Size = new System.Drawing.Size(88, 24);
		 this.chkbSpeakTime.TabIndex = 0;
		 this.chkbSpeakTime.Text = "Speak Time";
		 this.chkbSpeakTime.CheckedChanged += new System.EventHandler(this.chkbSpeakTime_CheckedChanged);
		 // 
		 // chkbSpeakLocation
		 // 
		 this.chkbSpeakLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeakLocation.Location = new System.Drawing.Point(152, 24);
		 this.chkbSpeakLocation.Name = "chkbSpeakLocation";
		 this.chkbSpeakLocation.TabIndex = 0;
		 this.chkbSpeakLocation.Text = "Speak Location";
		 this.chkbSpeakLocation.CheckedChanged += new System.EventHandler(this.chkbSpeakLocation_CheckedChanged);
		 // 
		 // chkbSpeakMessage
		 // 
		 this.chkbSpeakMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeakMessage.Location = new System.Drawing.Point(272, 24);
		 this.chkbSpeakMessage.Name = "chkbSpeakMessage";
		 this.chkbSpeakMessage.TabIndex = 0;
		 this.chkbSpeakMessage.Text = "Speak Message";
		 this.chkbSpeakMessage.CheckedChanged += new System.EventHandler(this.chkbSpeakMessage_CheckedChanged);
		 // 
		 // chkbSpeakAm
		 // 
		 this.chkbSpeakAm.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeakAm.Location = new System.Drawing.Point(216, 56);
		 this.chkbSpeakAm.Name = "chkbSpeakAm";
		 this.chkbSpeakAm.Size = new System.Drawing.Size(80, 24);
		 this.chkbSpeakAm.TabIndex = 0;
		 this.chkbSpeakAm.Text = "Speak AM";
		 this.chkbSpeakAm.CheckedChanged += new System.EventHandler(this.chkbSpeakAm_CheckedChanged);
		 // 
		 // chkbSpeakPm
		 // 
		 this.chkbSpeakPm.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeakPm.Location = new System.Drawing.Point(312, 56);
		 this.chkbSpeakPm.Name = "chkbSpeakPm";
		 this.chkbSpeakPm.Size = new System.Drawing.Size(64, 24);
		 this.chkbSpeakPm.TabIndex = 0;
		 this.chkbSpeakPm.Text = "Speak PM";
		 this.chkbSpeakPm.CheckedChanged += new System.EventHandler(this.chkbSpeakPm_CheckedChanged);
		 // 
		 // chkbSpeakIts
		 // 
		 this.chkbSpeakIts.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.chkbSpeakIts.Location = new System.Drawing.Point(120, 56);
		 this.chkbSpeakIts.Name = "chkbSpeakIts";
		 this.chkbSpeakIts.Size = new System.Drawing.Size(88, 24);
		 this.chkbSpeakIts.TabIndex = 0;
		 this.chkbSpeakIts.Text = "Speak It\'s";
		 this.chkbSpeakIts.CheckedChanged += new System.EventHandler(this.chkbSpeakIts_CheckedChanged);
		 // 
		 // btnTestSpeech
		 // 
		 this.btnTestSpeech.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnTestSpeech.Location = new System.Drawing.Point(8, 120);
		 this.btnTestSpeech.Name = "btnTestSpeech";
		 this.btnTestSpeech.Size = new System.Drawing.Size(128, 23);
		 this.btnTestSpeech.TabIndex = 2;
		 this.btnTestSpeech.Text = "Test Speech";
		 this.btnTestSpeech.Click += new System.EventHandler(this.btnTestSpeech_Click);
		 // 
		 // lblVolume
		 // 
		 this.lblVolume.Location = new System.Drawing.Point(152, 144);
		 this.lblVolume.Name = "lblVolume";
		 this.lblVolume.Size = new System.Drawing.Size(48, 23);
		 this.lblVolume.TabIndex = 18;
		 this.lblVolume.Text = "Volume:";
		 // 
		 // trbVolue
		 // 
		 this.trbVolue.AutoSize = false;
		 this.trbVolue.Location = new System.Drawing.Point(208, 144);
		 this.trbVolue.Maximum = 100;
		 this.trbVolue.Name = "trbVolue";
		 this.trbVolue.Size = new System.Drawing.Size(104, 16);
		 this.trbVolue.TabIndex = 17;
		 this.trbVolue.TickFrequency = 10;
		 this.trbVolue.Value = 100;
		 this.trbVolue.Scroll += new System.EventHandler(this.trbVolue_Scroll);
		 // 
		 // btnDefaultVolume
		 // 
		 this.btnDefaultVolume.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnDefaultVolume.Location = new System.Drawing.Point(320, 141);
		 this.btnDefaultVolume.Name = "btnDefaultVolume";
		 this.btnDefaultVolume.Size = new System.Drawing.Size(48, 23);
		 this.btnDefaultVolume.TabIndex = 19;
		 this.btnDefaultVolume.Text = "Default";
		 this.btnDefaultVolume.Click += new System.EventHandler(this.btnDefaultVolume_Click);
		 // 
		 // btnTestAll
		 // 
		 this.btnTestAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnTestAll.Location = new System.Drawing.Point(8, 152);
		 this.btnTestAll.Name = "btnTestAll";
		 this.btnTestAll.Size = new System.Drawing.Size(128, 23);
		 this.btnTestAll.TabIndex = 2;
		 this.btnTestAll.Text = "Test All";
		 this.btnTestAll.Click += new System.EventHandler(this.btnTestAll_Click);
		 // 
		 // openFileDialog01
		 // 
		 this.openFileDialog01.Title = "Select Audio File";
		 // 
		 // openFileDialogMedia
		 // 
		 this.openFileDialogMedia.Title = "Select Audio File";
		 // 
		 // label1
		 // 
		 this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.label1.Location = new System.Drawing.Point(16, 320);
		 this.label1.Name = "label1";
		 this.label1.Size = new System.Drawing.Size(72, 32);
		 this.label1.TabIndex = 7;
		 this.label1.Text = "Single Alarm Pause Time:";
		 // 
		 // nupSingleAlarmPauseTime
		 // 
		 this.nupSingleAlarmPauseTime.Location = new System.Drawing.Point(96, 328);
		 this.nupSingleAlarmPauseTime.Maximum = new System.Decimal(new int[] {
																				 10,
																				 0,
																				 0,
																				 0});
		 this.nupSingleAlarmPauseTime.Name = "nupSingleAlarmPauseTime";
		 this.nupSingleAlarmPauseTime.ReadOnly = true;
		 this.nupSingleAlarmPauseTime.Size = new System.Drawing.Size(64, 20);
		 this.nupSingleAlarmPauseTime.TabIndex = 5;
		 this.nupSingleAlarmPauseTime.ValueChanged += new System.EventHandler(this.nupSingleAlarmPauseTime_ValueChanged);
		 // 
		 // btnCycleTest
		 // 
		 this.btnCycleTest.FlatStyle = System.Windows.Forms.FlatStyle.System;
		 this.btnCycleTest.Location = new System.Drawing.Point(176, 328);
		 this.btnCycleTest.Name = "btnCycleTest";
		 this.btnCycleTest.Size = new System.Drawing.Size(136, 23);
		 this.btnCycleTest.TabIndex = 9;
		 this.btnCycleTest.Text = "Start Cycle Test";
		 this.btnCycleTest.Click += new System.EventHandler(this.btnCycleTest_Click);
		 // 
		 // SoundPanel
		 // 
		 this.Controls.Add(this.btnCycleTest);
		 this.Controls.Add(this.label1);
		 this.Controls.Add(this.groupBox2);
		 this.Controls.Add(this.chkbSoudOn);
		 this.Controls.Add(this.groupBox1);
		 this.Controls.Add(this.nupSingleAlarmPauseTime);
		 this.Name = "SoundPanel";
		 this.Size = new System.Drawing.Size(478, 462);
		 this.groupBox1.ResumeLayout(false);
		 ((System.ComponentModel.ISupportInitialize)(this.nupBeeps)).EndInit();
		 this.groupBox2.ResumeLayout(false);
		 ((System.ComponentModel.ISupportInitialize)(this.trbRate)).EndInit();
		 ((System.ComponentModel.ISupportInitialize)(this.trbVolue)).EndInit();
		 ((System.ComponentModel.ISupportInitialize)(this.nupSingleAlarmPauseTime)).EndInit();
		 this.ResumeLayout(false);

	}
#endregion
		
		public void Init(IDataDoc doc )
		{
			this.doc = doc;
			this.soundDescriptor = doc.SoundDescriptor;
			// The manager is reached through a static field rather than through the document.
			alarmSoundManager = AlarmSoundManager.s_alarmSoundManager;
			// Init must run before any other member, since the descriptor and manager are only
			// assigned here. UnInit must be paired with it to drop this subscription from the
			// shared manager.
			alarmSoundManager.evReadySingleTest += alarmSoundManager_evReadySingleTest;
			// The subscription is made before UpdateAll, so the handler is already in place when
			// the controls are filled.
			UpdateAll();
		}
		
		public void UnInit() 
		{
			// Leaving the panel hands the alarm state back to true whatever it was set to during
			// testing.
			alarmSoundManager.SetAlarmState( true );
			// Without this removal, the shared manager would keep a reference to this panel and
			// call it after it is gone.
			alarmSoundManager.evReadySingleTest -= alarmSoundManager_evReadySingleTest;
		}
		
		/// <summary>
        /// Updates all controles according to the sound descriptor
        /// </summary>
		private void UpdateAll()
		{
			// While this flag is set, the change handlers return early. This keeps control
			// assignments from writing back into the descriptor or re-running the enable logic
			// partway through.
			inUpdate = true;
			chkbSoudOn.Checked           = soundDescriptor.SoundOn;
			
			// Any BeepType other than simple or file, such as no, selects the No Beep button.
			if(soundDescriptor.BeepType == BeepTypes.simple)
			{ 
				rdbSimpleBeep.Checked = true; 
				rdbAudioBeep.Checked  = false; 
				rdbNoBeep.Checked     = false; 
			}
			else if(soundDescriptor.BeepType ==  BeepTypes.file)
			{
				rdbSimpleBeep.Checked = false; 
				rdbAudioBeep.Checked  = true; 
				rdbNoBeep.Checked     = false; 
			}
			else
			{
			    rdbSimpleBeep.Checked = false;
                rdbAudioBeep.Checked  = false; 
                rdbNoBeep.Checked     = true; 
			}

			// nupBeeps accepts 1 to 5 and the pause time accepts 0 to 10. A stored value outside
			// these ranges throws when assigned.
			nupBeeps.Value = soundDescriptor.BeepCount;
			nupSingleAlarmPauseTime.Value = soundDescriptor.SingleAlarmPauseTime;
			
			txAudioFileName.Text         = soundDescriptor.BeepFileName;

			chkbSpeechOn.Checked         = soundDescriptor.UseSpeech;
			chkbSpeakTime.Checked        = soundDescriptor.SpeakTime;
			chkbSpeakAm.Checked          = soundDescriptor.SpeakAm;
			chkbSpeakPm.Checked          = soundDescriptor.SpeakPm;
			chkbSpeakLocation.Checked    = soundDescriptor.SpeakLocation;
			chkbSpeakMessage.Checked     = soundDescriptor.SpeakMessage;
			chkbSpeakIts.Checked         = soundDescriptor.SpeakIts;
            // The SpeechOrders value is used directly as the list index, so the enum order must
            // match the four cbxOrder items.
            cbxOrder.SelectedIndex       = (int)soundDescriptor.SpeechOrder;
            // The track bar range is -10 to 10 and the volume range is 0 to 100. An out-of-range
            // descriptor value throws here.
            trbRate.Value                = soundDescriptor.SpeechRate;
            trbVolue.Value               = soundDescriptor.SpeechVolume;

			// chkbSpeechOn was already set above, so the cycle-button check inside EnableAudio
			// sees the loaded speech setting.
			EnableAudio();
			EnableSpeech( true, true);
			// The first call enables every speech control including the Speech On checkbox itself.
			// The second call then narrows the rest to the checkbox state. Reversing them would
			// leave the speech controls enabled while speech is off.
			EnableSpeech( chkbSpeechOn.Checked, false );
			// This runs last so that Sound On can override the beep and speech enabling done
			// above. When sound is off, everything except the Sound On checkbox ends up disabled.
			EnableSound();
			inUpdate = false;
		}

		// -----------------------------------------------------------
		
		private void chkbSoudOn_CheckedChanged(object sender, EventArgs e)
		{
			if(inUpdate) return;
			soundDescriptor.SoundOn = chkbSoudOn.Checked;
			// Only the top-level enabled states change here; the beep and speech sub-controls keep
			// whatever states EnableAudio and EnableSpeech gave them.
			EnableSound();
		}

		/// <summary>
		/// This Method enables those panel controls which depend on the chkbSoudOn checkbox 
		/// </summary>
		private void EnableSound()
		{
			// EnableAll touches only top-level controls, so the group boxes come back with their
			// children's own enabled states intact. For example, the file controls stay disabled
			// if Simple Beep is selected.
			if(chkbSoudOn.Checked)
			{
				EnableAll();
				// The cycle test needs at least a beep or speech, so the button is disabled again
				// after EnableAll when neither is selected.
				if(rdbNoBeep.Checked && !chkbSpeechOn.Checked) btnCycleTest.Enabled = false;
			}
			else
				DisableAll( true, false );
		}
		
		
		/// <summary>
		/// This Method enables the audio file controls and the test beep button 
		/// </summary>
		private void EnableAudio( bool onOff, bool fileOnOff )
		{
			// fileOnOff covers the file-picking controls and onOff covers the test button. Simple
			// Beep passes (true, false), No Beep (false, false) and Audio Beep (true, true).
			lblAudioFile.Enabled       = fileOnOff;
            txAudioFileName.Enabled    = fileOnOff;
            btnSelectAudioFile.Enabled = fileOnOff;
            btnStandardFile.Enabled    = fileOnOff;
            btnWindowsAudioFiles.Enabled= fileOnOff;
			btnTestBeep.Enabled        = onOff;

			// When the beep is silenced, the cycle test button stays usable only while speech is
			// on. Any other beep type enables it.
			if(!onOff)
			{ if(!chkbSpeechOn.Checked) btnCycleTest.Enabled = false; }
			else
				btnCycleTest.Enabled = true;
		}

        /// <summary>
		/// This Method enables those panel controls which depend on the selected beep type.. 
		/// </summary>
		private void EnableAudio( )
		{
			// If none of the three buttons is checked, nothing is changed.
			if(rdbSimpleBeep.Checked)
				EnableAudio( true, false );
			else if(rdbNoBeep.Checked)
				EnableAudio( false, false );
			else if(rdbAudioBeep.Checked)
                EnableAudio( true, true );
		}

		private void rdbSimpleBeep_CheckedChanged(object sender, EventArgs e)
		{
			if(inUpdate) return;

			// CheckedChanged also fires on the button being unchecked, so only the newly checked
			// button updates the descriptor.
			if(rdbSimpleBeep.Checked)
            {
                soundDescriptor.BeepType      = BeepTypes.simple;
                EnableAudio( true, false );
            }
		}

		private void rdbNoBeep_CheckedChanged(object sender, EventArgs e)
		{
		    if(inUpdate) return;

            if(rdbNoBeep.Checked)
            {
                soundDescriptor.BeepType      = BeepTypes.no;
				EnableAudio( false, false );
            }
		}
		
		private void rdbAudioBeep_CheckedChanged(object sender, EventArgs e)
		{
			if(inUpdate) return;

			if(rdbAudioBeep.Checked)
			{
				soundDescriptor.BeepType = BeepTypes.file;
				EnableAudio( true, true );
			}
		}

		private void nupBeeps_ValueChanged(object sender, EventArgs e)
		{
			if(inUpdate) return;
			// The control is read-only and limited to 1 to 5, so the integer cast always gets a
			// whole value in that range.
			soundDescriptor.BeepCount = (int)nupBeeps.Value;
		}

		private void btnSelectAudioFile_Click(object sender, System.EventArgs e)
		{
			// The current directory is saved and then restored after a successful pick. On cancel
			// or a non-.wav name the method returns before the restore.
			string dir = System.IO.Directory.GetCurrentDirectory();

			// The same filter and extension check are used by the Windows audio file button.
			openFileDialog01.Filter          = "audio (*.wav)|*.wav;";
			openFileDialog01.RestoreDirectory= true;
			DialogResult result = openFileDialog01.ShowDialog();
		
			if(!(result == DialogResult.OK)) return;
			
			string path = openFileDialog01.FileName;
		
			// The filter alone does not stop a typed name with another extension, so the extension
			// is checked again.
			if(!path.ToLower().EndsWith(".wav"))return;
			SetAudioFile( path );
		
			Directory.SetCurrentDirectory(dir);
		}

		private void btnWindowsAudioFiles_Click(object sender, System.EventArgs e)
		{

			string dir = System.IO.Directory.GetCurrentDirectory();
			openFileDialogMedia.Filter          = "audio (*.wav)|*.wav;";
			// Unlike the plain Select dialog, this one does not restore the directory itself,
			// which is why the saved directory is set back after a successful pick.
			openFileDialogMedia.RestoreDirectory= false;
			string mediaDir = null;
			// The Media folder is looked for as a sibling of the common application data folder,
			// formed by cutting at the last backslash. When there is no backslash, the dialog
			// keeps its default directory.
			string commonAppDataDir = 	System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
			int index = commonAppDataDir.LastIndexOf('\\');

			if(index != -1)
			{
				// For a folder such as X:\A\B, the cut gives X:\A and the initial directory
				// becomes X:\A\Media.
				string parentDir = commonAppDataDir.Substring( 0, index);
				mediaDir  = parentDir + "\\Media";
			}

			
			if( mediaDir != null) openFileDialogMedia.InitialDirectory = mediaDir;

			DialogResult result = openFileDialogMedia.ShowDialog();
		
			if(!(result == DialogResult.OK)) return;
			
			string path = openFileDialogMedia.FileName;
		
			if(!path.ToLower().EndsWith(".wav"))return;
			SetAudioFile( path );
			
		
			// As in the Select handler, this restore is skipped on cancel or a non-.wav name.
			Directory.SetCurrentDirectory(dir);
		}


		private void btnStandardFile_Click(object sender, System.EventArgs e)
		{
			// A bare file name is stored, so it is resolved relative to whatever the current
			// directory is when the sound is played.
			SetAudioFile("wv01.wav");
		}

		private void SetAudioFile(string path)
		{
		   // The beep type is not changed here; the file controls are enabled only while Audio
		   // Beep is selected.
		   txAudioFileName.Text     = Path.GetFileName(path);
		   // The text box shows only the file name, while the descriptor keeps the full path.
		   soundDescriptor.BeepFileName = path;
		}
		

		private void chkbSpeechOn_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inChangeing) return;
			if(inUpdate) return;
		
			// When speech is unavailable, UseSpeech in the descriptor is left as it was and the
			// box is forced back to unchecked.
			if(!soundDescriptor.SpeechAvailable)
			{
				MessageBox.Show("Speech is not available on your Computer\nIf you have Windows XP or higher it should work" );
				// The inChangeing guard stops the forced uncheck from re-entering this handler and
				// showing the message a second time.
				inChangeing = true;
				chkbSpeechOn.Checked = false;
				inChangeing = false;
			}
		    else
	    	{
			    soundDescriptor.UseSpeech = chkbSpeechOn.Checked;
			    // total is false, so the Speech On checkbox itself stays enabled and the user can
			    // turn speech back on.
			    EnableSpeech(chkbSpeechOn.Checked, false);
			}
		}

		private void EnableSpeech(bool onOff, bool total)
		{
			chkbSpeakLocation.Enabled = onOff;
			chkbSpeakMessage.Enabled  = onOff;
			chkbSpeakTime.Enabled     = onOff;
			chkbSpeakAm.Enabled       = onOff;
			chkbSpeakPm.Enabled       = onOff;
			chkbSpeakIts.Enabled      = onOff;
			cbxOrder.Enabled          = onOff;
			btnTestSpeech.Enabled     = onOff;
			btnTestAll.Enabled        = onOff;
			trbRate.Enabled           = onOff;
			trbVolue.Enabled          = onOff;
			btnDefaultRate.Enabled    = onOff;
			btnDefaultVolume.Enabled  = onOff;
			lblOrder.Enabled          = onOff;
			lblRate.Enabled           = onOff;
			lblVolume.Enabled         = onOff;
			// The cycle test is disabled here only when there is neither speech nor a beep.
			if(onOff) btnCycleTest.Enabled = true;
			else if(rdbNoBeep.Checked) btnCycleTest.Enabled = false;
			if(total) chkbSpeechOn.Enabled     = onOff;
		}
		
		private void chkbSpeakTime_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			// These speak handlers store one flag each and run no enabling logic, since their
			// controls are already disabled whenever speech is off.
			soundDescriptor.SpeakTime = chkbSpeakTime.Checked;
		}

		private void chkbSpeakLocation_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			soundDescriptor.SpeakLocation = chkbSpeakLocation.Checked;
		}

		private void chkbSpeakMessage_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			soundDescriptor.SpeakMessage = chkbSpeakMessage.Checked;
		}

		private void cbxOrder_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			// SelectionChangeCommitted fires only for user picks, so setting SelectedIndex in
			// UpdateAll does not reach here anyway.
			soundDescriptor.SpeechOrder = (SpeechOrders)cbxOrder.SelectedIndex;
		}

		private void chkbSpeakAm_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			soundDescriptor.SpeakAm = chkbSpeakAm.Checked;
		}

		private void chkbSpeakPm_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			soundDescriptor.SpeakPm = chkbSpeakPm.Checked;
		}

		private void chkbSpeakIts_CheckedChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			soundDescriptor.SpeakIts = chkbSpeakIts.Checked;
		}

	

		private void nupSingleAlarmPauseTime_ValueChanged(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			// The control is read-only with range 0 to 10, so the cast yields a whole number in
			// that range.
			soundDescriptor.SingleAlarmPauseTime = (int)nupSingleAlarmPauseTime.Value;
		}

		
		/// <summary>
		/// The third combination used here is (true, false), from EnableSound. It disables every
		/// top-level control except Sound On.
		/// </summary>
		void DisableAll(bool disableBtnCycle, bool disableBtnSoundOnOff )
		{
            foreach(Control ctr in this.Controls) 
			{
				// When both flags are true every child control is disabled, including the cycle
				// button and the Sound On checkbox. With the cycle button kept (false, true) every
				// other control is disabled and the cycle button stays enabled. Controls inside
				// the group boxes are never visited on their own; they follow their group box.
				if((disableBtnCycle && (disableBtnSoundOnOff != false)) ||
					((!disableBtnCycle && ctr != btnCycleTest) || !disableBtnSoundOnOff && ctr != chkbSoudOn))
					ctr.Enabled = false;
			}
		}
		
		public void EnableAll()
		{
            // Nested controls are not visited, so their own enabled states survive. Callers that
            // need beep or speech rules reapplied must call EnableAudio or EnableSpeech
            // afterwards.
            foreach(Control ctr in this.Controls)ctr.Enabled = true;
		}

		/// <summary>
		/// The panel must sit three parents below a Form, since the cast throws otherwise.
		/// </summary>
		void EnableParent( bool enable )
		{
			// IsPlaying reports true from the moment a test starts until the ready event or the
			// cycle stop re-enables the parent.
			isPlaying = !enable;
			((Form)Parent.Parent.Parent).ControlBox = enable;
		}


		private void btnTestBeep_Click(object sender, System.EventArgs e)
		{
			// Every child control, including Sound On and the cycle button, stays disabled until
			// alarmSoundManager_evReadySingleTest re-enables them.
			DisableAll( true, true );
			EnableParent(false);
			// The manager call is made before the event is raised, so subscribers learn of the
			// test only after it has started.
			alarmSoundManager.TestBeep();
           
			if(evTestBeep != null) evTestBeep(this, EventArgs.Empty);
		}

		private void btnTestSpeech_Click(object sender, System.EventArgs e)
		{
			DisableAll( true, true );
			EnableParent(false);
			alarmSoundManager.TestSpeech();

            if(evTestSpeech != null) evTestSpeech(this, EventArgs.Empty);
		}

		private void trbRate_Scroll(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			
			// Scroll fires for user moves of the thumb, so the descriptor tracks the slider value
			// directly, from -10 to 10.
			soundDescriptor.SpeechRate  = trbRate.Value;
		}

		private void trbVolue_Scroll(object sender, System.EventArgs e)
		{
			if(inUpdate) return;
			// The value is stored as set on the bar, from 0 to 100.
			soundDescriptor.SpeechVolume = trbVolue.Value;
		}

		private void btnDefaultRate_Click(object sender, System.EventArgs e)
		{
			// Setting Value from code does not raise Scroll, so the descriptor is updated
			// explicitly.
			trbRate.Value = 0;
            soundDescriptor.SpeechRate = 0;
		}

		private void btnDefaultVolume_Click(object sender, System.EventArgs e)
		{
 			// The same pattern as the rate default: the descriptor is written here because setting
 			// Value does not raise Scroll.
 			trbVolue.Value = 100;
			soundDescriptor.SpeechVolume = 100;
		}

		private void btnTestAll_Click(object sender, System.EventArgs e)
		{
			DisableAll( true, true );
			EnableParent(false);
			alarmSoundManager.TestAll();

            if(evTestAll != null) evTestAll(this, EventArgs.Empty);
		}

        public  bool IsPlaying
		{
			get
			{
				// Read by code outside this panel to learn whether a test is still in progress.
				return isPlaying;
			}
		}

		public void  SetAlarmState( bool onOff )
		{
			// Passes straight through to the shared manager. UnInit sets the state back to true
			// when the panel is left.
			alarmSoundManager.SetAlarmState( onOff );
		}


		// ---------------------------------------------------------------------------
		// Cycle testing
		public delegate void DelCycleTest( bool onOff );
		
		/// <summary>
		/// Chooses which branch of btnCycleTest_Click runs, so the one button both starts and stops
		/// the test.
		/// </summary>
		private bool cycleTestRunning = false;

		/// <summary>
		/// Each event is raised only after the matching manager call, and only when it has at least
		/// one subscriber.
		/// </summary>
		public event EventHandler evTestBeep     = null;
		public event EventHandler evTestSpeech   = null;
		public event EventHandler evTestAll      = null;
		public event DelCycleTest evCycleTest    = null;
		
		private void btnCycleTest_Click(object sender, System.EventArgs e)
		{
			if(!cycleTestRunning)
			{
				// Only the cycle button stays enabled so that the running test can be stopped. The
				// single-test ready event is not what re-enables the panel here; the second click
				// does.
				DisableAll( false, true );
				EnableParent(false);
				btnCycleTest.Text =     "Stop Cycle Test";
				// The flat style is needed for the red back color to be drawn. The stop branch
				// resets the color before returning to the system style.
				btnCycleTest.FlatStyle = FlatStyle.Flat;
				btnCycleTest.BackColor = Color.Red;
				cycleTestRunning = true;
				alarmSoundManager.CycleTest( true );
				if(evCycleTest != null) evCycleTest( true );
			}
			else{
				btnCycleTest.Text =     "Start Cycle Test";
				btnCycleTest.BackColor = System.Drawing.SystemColors.Control;
				btnCycleTest.FlatStyle = FlatStyle.System;
				cycleTestRunning = false;
				// EnableAll does not reapply the beep and speech rules, so sub-controls keep their
				// earlier states. isPlaying is cleared before the manager is told to stop.
				EnableAll();
				EnableParent(true);
				alarmSoundManager.CycleTest( false );
				if(evCycleTest != null) evCycleTest( false );
			}
		}

		/// <summary>
		/// This is subscribed in Init and removed in UnInit. It re-enables every top-level control
		/// whatever the beep and speech settings are, and does not reapply them.
		/// </summary>
		private void alarmSoundManager_evReadySingleTest(object sender, EventArgs e)
		{
			// This also re-enables the cycle button even when neither a beep nor speech is
			// selected.
			EnableAll();
			EnableParent( true );
		}
	}
}
