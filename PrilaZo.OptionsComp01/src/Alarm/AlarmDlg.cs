/*
 * Dialog for viewing and editing the alarm entries (ITimerTime) of one clock, each shown both in
 * the clock's location time and in the user's time. Init binds the form to a clock and its timer
 * collection and fills the list through UpdateGui. Selecting a row loads its values into the
 * editors, and each editor handler writes its change straight back to the selected ITimerTime and
 * refreshes that row. Times move between the two zones by converting through UTC with the clock's
 * LocationData and the form's own locationLocal. On activation the form checks that the clock
 * still exists and that its location has not changed. On deactivation it hides its controls and
 * paints a message instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.Interf02;
using PrilaZo.TZones;
using PrilaZo.Uni;

namespace PrilaZo.OptionsComp01.Alarm
	{
	public class AlarmDlg : System.Windows.Forms.Form
		{
		#region Event section

		/// <summary>
		/// Raised from OnClosed after the last edited entry has been released, so the owner can
		/// react to the dialog going away.
		/// </summary>
		public event System.EventHandler evDlgClosed;

		#endregion

		#region Declarations

		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.DateTimePicker dtpTime;
		private System.Windows.Forms.CheckBox chkbOn;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdbSingleTime;
		private System.Windows.Forms.RadioButton rdbDayly;
		private System.Windows.Forms.RadioButton rdbWeekly;
		private System.Windows.Forms.RadioButton rdbMonthly;
		private System.Windows.Forms.RadioButton rdbYearly;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private AlarmListView lvAlarms;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.DateTimePicker dtpTimeUser;
		private System.Windows.Forms.DateTimePicker dtpDateUser;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblTimeDiff;
		private System.Windows.Forms.RadioButton rdbHourLy;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txRemark;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.Button btnStopAlarm;
		/// <summary>
		/// Clock collection searched by CheckSelectedSingleClock on each activation to find whether
		/// the clock with scIdent still exists.
		/// </summary>
		private PrilaZo.InterfSc.IScManager clockScManager;
		private System.Windows.Forms.Timer guiTimer;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.CheckBox chkbSound;
		/// <summary>
		/// The clock being edited; set to null by CheckSelectedSingleClock once it is no longer in
		/// clockScManager.
		/// </summary>
		private PrilaZo.InterfSc.ISingleClock singleClock;
		/// <summary>
		/// Second LocationData created in Init; ToUserTime and ToLoctionTime use it for the user's
		/// side of each UTC conversion.
		/// </summary>
		private LocationData locationLocal;
		/// <summary>
		/// Ident of the edited clock, kept separately so the clock can still be looked up in
		/// clockScManager by identity.
		/// </summary>
		private string scIdent;
		/// <summary>
		/// Row whose ITimerTime currently has TempBlocked set, so the flag can be cleared when the
		/// selection moves or the form closes.
		/// </summary>
		private ListViewItem lastSelectedLvItem = null;
		/// <summary>
		/// Set by singleClock_evLocationChanged and never reset here, so after a location change
		/// the form stays in message mode until it is closed.
		/// </summary>
		private bool locationChanged = false;
		/// <summary>
		/// Re-entrancy guard for the four date and time pickers: while one handler mirrors its
		/// value into the others, their ValueChanged handlers return at once.
		/// </summary>
		private bool inUpate = false;
		/// <summary>
		/// Text painted by OnPaint while the form shows no controls; OnActivated replaces it when
		/// the clock is removed or relocated.
		/// </summary>
		private string messageText = "Not selected - This Form only works when selected - So click on this Form";
		/// <summary>
		/// True between OnDeactivate and the next OnActivated; OnPaint draws messageText while it
		/// is set.
		/// </summary>
		private bool deactivated = false;
		#endregion

		#region Construction and Destruction

		public AlarmDlg()
			{
			InitializeComponent();
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				if (components != null)
					{
					components.Dispose();
					}
				}
			// guiTimer is also registered in components, so it is reached by this call as well as
			// by components.Dispose.
			this.guiTimer.Dispose();
			base.Dispose (disposing);
			}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.chkbOn = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdbSingleTime = new System.Windows.Forms.RadioButton();
			this.rdbDayly = new System.Windows.Forms.RadioButton();
			this.rdbWeekly = new System.Windows.Forms.RadioButton();
			this.rdbMonthly = new System.Windows.Forms.RadioButton();
			this.rdbYearly = new System.Windows.Forms.RadioButton();
			this.rdbHourLy = new System.Windows.Forms.RadioButton();
			this.lvAlarms = new PrilaZo.OptionsComp01.Alarm.AlarmListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpTimeUser = new System.Windows.Forms.DateTimePicker();
			this.dtpDateUser = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblTimeDiff = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txRemark = new System.Windows.Forms.TextBox();
			this.btnStopAlarm = new System.Windows.Forms.Button();
			this.guiTimer = new System.Windows.Forms.Timer(this.components);
			this.btnClose = new System.Windows.Forms.Button();
			this.chkbSound = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAdd.Location = new System.Drawing.Point(16, 149);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnRemove.Location = new System.Drawing.Point(16, 176);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "Delete";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// dtpDate
			// 
			this.dtpDate.Enabled = false;
			this.dtpDate.Location = new System.Drawing.Point(96, 264);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.TabIndex = 2;
			this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
			// 
			// dtpTime
			// 
			this.dtpTime.Enabled = false;
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTime.Location = new System.Drawing.Point(312, 264);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new System.Drawing.Size(120, 20);
			this.dtpTime.TabIndex = 2;
			this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
			// 
			// chkbOn
			// 
			this.chkbOn.Enabled = false;
			this.chkbOn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.chkbOn.Location = new System.Drawing.Point(24, 205);
			this.chkbOn.Name = "chkbOn";
			this.chkbOn.Size = new System.Drawing.Size(40, 24);
			this.chkbOn.TabIndex = 3;
			this.chkbOn.Text = "On";
			this.chkbOn.CheckedChanged += new System.EventHandler(this.chkbOn_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdbSingleTime);
			this.groupBox1.Controls.Add(this.rdbDayly);
			this.groupBox1.Controls.Add(this.rdbWeekly);
			this.groupBox1.Controls.Add(this.rdbMonthly);
			this.groupBox1.Controls.Add(this.rdbYearly);
			this.groupBox1.Controls.Add(this.rdbHourLy);
			this.groupBox1.Location = new System.Drawing.Point(112, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 96);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Type";
			// 
			// rdbSingleTime
			// 
			this.rdbSingleTime.Enabled = false;
			this.rdbSingleTime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdbSingleTime.Location = new System.Drawing.Point(16, 16);
			this.rdbSingleTime.Name = "rdbSingleTime";
			this.rdbSingleTime.Size = new System.Drawing.Size(80, 24);
			this.rdbSingleTime.TabIndex = 0;
			this.rdbSingleTime.Text = "single Time";
			this.rdbSingleTime.CheckedChanged += new System.EventHandler(this.rdbSingleTime_CheckedChanged);
			// 
			// rdbDayly
			// 
			this.rdbDayly.Enabled = false;
			this.rdbDayly.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdbDayly.Location = new System.Drawing.Point(16, 40);
			this.rdbDayly.Name = "rdbDayly";
			this.rdbDayly.Size = new System.Drawing.Size(72, 24);
			this.rdbDayly.TabIndex = 0;
			this.rdbDayly.Text = "every day";
			this.rdbDayly.CheckedChanged += new System.EventHandler(this.rdbDayly_CheckedChanged);
			// 
			// rdbWeekly
			// 
			this.rdbWeekly.Enabled = false;
			this.rdbWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdbWeekly.Location = new System.Drawing.Point(104, 40);
			this.rdbWeekly.Name = "rdbWeekly";
			this.rdbWeekly.Size = new System.Drawing.Size(80, 24);
			this.rdbWeekly.TabIndex = 0;
			this.rdbWeekly.Text = "every week";
			this.rdbWeekly.CheckedChanged += new System.EventHandler(this.rdbWeekly_CheckedChanged);
			// 
			// rdbMonthly
			// 
			this.rdbMonthly.Enabled = false;
			this.rdbMonthly.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdbMonthly.Location = new System.Drawing.Point(16, 64);
			this.rdbMonthly.Name = "rdbMonthly";
			this.rdbMonthly.Size = new System.Drawing.Size(88, 24);
			this.rdbMonthly.TabIndex = 0;
			this.rdbMonthly.Text = "every month";
			this.rdbMonthly.CheckedChanged += new System.EventHandler(this.rdbMonthly_CheckedChanged);
			// 
			// rdbYearly
			// 
			this.rdbYearly.Enabled = false;
			this.rdbYearly.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdbYearly.Location = new System.Drawing.Point(104, 64);
			this.rdbYearly.Name = "rdbYearly";
			this.rdbYearly.Size = new System.Drawing.Size(88, 24);
			this.rdbYearly.TabIndex = 0;
			this.rdbYearly.Text = "every year";
			this.rdbYearly.CheckedChanged += new System.EventHandler(this.rdbYearly_CheckedChanged);
			// 
			// rdbHourLy
			// 
			this.rdbHourLy.Enabled = false;
			this.rdbHourLy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdbHourLy.Location = new System.Drawing.Point(104, 16);
			this.rdbHourLy.Name = "rdbHourLy";
			this.rdbHourLy.Size = new System.Drawing.Size(88, 24);
			this.rdbHourLy.TabIndex = 0;
			this.rdbHourLy.Text = "every hour";
			this.rdbHourLy.CheckedChanged += new System.EventHandler(this.rdbHourLy_CheckedChanged);
			// 
			// lvAlarms
			// 
			this.lvAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2,
																					   this.columnHeader3,
																					   this.columnHeader4,
																					   this.columnHeader5,
																					   this.columnHeader6,
																					   this.columnHeader7});
			this.lvAlarms.FullRowSelect = true;
			this.lvAlarms.GridLines = true;
			this.lvAlarms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvAlarms.HideSelection = false;
			this.lvAlarms.Location = new System.Drawing.Point(5, 48);
			this.lvAlarms.MultiSelect = false;
			this.lvAlarms.Name = "lvAlarms";
			this.lvAlarms.Size = new System.Drawing.Size(568, 96);
			this.lvAlarms.TabIndex = 5;
			this.lvAlarms.View = System.Windows.Forms.View.Details;
			this.lvAlarms.SelectedIndexChanged += new System.EventHandler(this.lvAlarms_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Location Date";
			this.columnHeader1.Width = 95;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Time";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Your Date";
			this.columnHeader3.Width = 95;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Your Time";
			this.columnHeader4.Width = 80;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Alarm Type";
			this.columnHeader5.Width = 75;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "On";
			this.columnHeader6.Width = 35;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Remark";
			this.columnHeader7.Width = 100;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 264);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Location Time:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 296);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "Your Time:";
			// 
			// dtpTimeUser
			// 
			this.dtpTimeUser.Enabled = false;
			this.dtpTimeUser.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTimeUser.Location = new System.Drawing.Point(312, 296);
			this.dtpTimeUser.Name = "dtpTimeUser";
			this.dtpTimeUser.ShowUpDown = true;
			this.dtpTimeUser.Size = new System.Drawing.Size(120, 20);
			this.dtpTimeUser.TabIndex = 2;
			this.dtpTimeUser.ValueChanged += new System.EventHandler(this.dtpTimeUser_ValueChanged);
			// 
			// dtpDateUser
			// 
			this.dtpDateUser.Enabled = false;
			this.dtpDateUser.Location = new System.Drawing.Point(96, 296);
			this.dtpDateUser.Name = "dtpDateUser";
			this.dtpDateUser.TabIndex = 2;
			this.dtpDateUser.ValueChanged += new System.EventHandler(this.dtpDateUser_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Location:";
			// 
			// lblLocation
			// 
			this.lblLocation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLocation.Location = new System.Drawing.Point(96, 16);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(168, 23);
			this.lblLocation.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(280, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 23);
			this.label4.TabIndex = 7;
			this.label4.Text = "Time Diff. to your time:";
			// 
			// lblTimeDiff
			// 
			this.lblTimeDiff.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTimeDiff.Location = new System.Drawing.Point(408, 16);
			this.lblTimeDiff.Name = "lblTimeDiff";
			this.lblTimeDiff.Size = new System.Drawing.Size(56, 23);
			this.lblTimeDiff.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 328);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 23);
			this.label5.TabIndex = 6;
			this.label5.Text = "Remark:";
			// 
			// txRemark
			// 
			this.txRemark.Enabled = false;
			this.txRemark.Location = new System.Drawing.Point(96, 328);
			this.txRemark.MaxLength = 100;
			this.txRemark.Name = "txRemark";
			this.txRemark.Size = new System.Drawing.Size(336, 20);
			this.txRemark.TabIndex = 8;
			this.txRemark.Text = "";
			this.txRemark.TextChanged += new System.EventHandler(this.txRemark_TextChanged);
			// 
			// btnStopAlarm
			// 
			this.btnStopAlarm.Enabled = false;
			this.btnStopAlarm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnStopAlarm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnStopAlarm.Location = new System.Drawing.Point(328, 160);
			this.btnStopAlarm.Name = "btnStopAlarm";
			this.btnStopAlarm.Size = new System.Drawing.Size(160, 23);
			this.btnStopAlarm.TabIndex = 1;
			this.btnStopAlarm.Text = "Stop Alarm";
			this.btnStopAlarm.Click += new System.EventHandler(this.btnStopAlarm_Click);
			// 
			// guiTimer
			// 
			this.guiTimer.Tick += new System.EventHandler(this.guiTimer_Tick);
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClose.Location = new System.Drawing.Point(376, 216);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// chkbSound
			// 
			this.chkbSound.Checked = true;
			this.chkbSound.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkbSound.Enabled = false;
			this.chkbSound.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.chkbSound.Location = new System.Drawing.Point(24, 232);
			this.chkbSound.Name = "chkbSound";
			this.chkbSound.Size = new System.Drawing.Size(64, 24);
			this.chkbSound.TabIndex = 3;
			this.chkbSound.Text = "Sound";
			this.chkbSound.Visible = false;
			this.chkbSound.CheckedChanged += new System.EventHandler(this.chkbSound_CheckedChanged);
			// 
			// AlarmDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 366);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txRemark);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lvAlarms);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.chkbOn);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpTimeUser);
			this.Controls.Add(this.dtpDateUser);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblTimeDiff);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnStopAlarm);
			this.Controls.Add(this.chkbSound);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlarmDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AlarmDlg";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region General methodss

		/// <summary>
		/// Must run before the form is first activated, because OnActivated enumerates
		/// clockScManager and UpdateGui reads singleClock. It subscribes to location changes and
		/// starts the polling timer that keeps the Stop Alarm button current.
		/// </summary>
		public void Init(IMain main, ISingleClock singleClock)
			{
			this.clockScManager = main.CombinedClock.ScManager;
			this.scIdent = singleClock.Ident;
			this.singleClock = singleClock;
			this.singleClock.evLocationChanged += new System.EventHandler(this.singleClock_evLocationChanged);
			this.locationLocal = new LocationData();
			this.UpdateGui();
			this.guiTimer.Start();
			}

		protected override void OnLoad(EventArgs e)
			{
			base.OnLoad(e);
			}

		/// <summary>
		/// Searches clockScManager for a clock whose Ident equals scIdent. If none is found, it
		/// unsubscribes from the old clock's location event and clears singleClock, which
		/// OnActivated and OnPaint treat as "clock removed". A found clock is not reassigned; only
		/// its presence is checked.
		/// </summary>
		private void CheckSelectedSingleClock()
			{
			ISingleClock newFormClock = null;
			foreach (ISingleClock clock in this.clockScManager)
				{
				if (clock.Ident == this.scIdent)
					{
					newFormClock = clock;
					break;
					}
				}
			if (newFormClock == null)
				{
				if (this.singleClock != null)
					{
					this.singleClock.evLocationChanged -= new System.EventHandler(this.singleClock_evLocationChanged);
					}
				this.singleClock = null;
				}
			}

		/// <summary>
		/// Shows the location name and its UTC offset difference to locationLocal, then rebuilds
		/// the alarm list from singleClock.ScTimer. Selecting the first row raises
		/// lvAlarms_SelectedIndexChanged, which loads that entry into the editors.
		/// </summary>
		public void UpdateGui()
			{
			this.lblLocation.Text = singleClock.City;

			DateTime utcTime = singleClock.LocationData.ToUtc(singleClock.WorldTime.Time);
			TimeSpan utcOffsetLocation = singleClock.LocationData.UtcOffsetCalculated(utcTime, true);
			TimeSpan utcOffsetLocal = locationLocal.UtcOffsetCalculated(utcTime, true);
			// Both offsets are taken at the same UTC instant with the true flag. For example,
			// location +05:30 and local +01:00 give diff 04:30, shown as "+ 04:30"; location
			// -03:00 and local +00:00 give -03:00, which is negated to 03:00 with sign "-".
			TimeSpan diff = utcOffsetLocation - utcOffsetLocal;
			TimeSpan ts = diff;
			string sign = "+";
			if (diff.Ticks < 0)
				{
				ts = -diff;
				sign = "-";
				}
			this.lblTimeDiff.Text = sign + " " + 
				Utils01.ToDoubleDigit(ts.Hours) + ":" +
				Utils01.ToDoubleDigit(ts.Minutes);

			this.lvAlarms.BeginUpdate();
			this.lvAlarms.Items.Clear();
			// The third argument false here contrasts with the true passed by btnAdd_Click for a
			// newly added entry.
			foreach (ITimerTime timerTime in this.singleClock.ScTimer)
				{
				this.lvAlarms.Add(timerTime, this.ToUserTime(timerTime.DateTime), false);
				}
			this.lvAlarms.EndUpdate();
			if (this.lvAlarms.Items.Count > 0)
				{
				this.lvAlarms.Items[0].Selected = true;
				}
			}

		/// <summary>
		/// Releases the previously edited entry's TempBlocked before marking the new one. With
		/// anything other than exactly one selection, every editor is disabled. Otherwise the
		/// editors are enabled and filled from the entry's values. Assigning the pickers, check
		/// boxes, radio buttons and remark raises their own handlers, which write the same values
		/// back to the entry.
		/// </summary>
		private void lvAlarms_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			if (this.lastSelectedLvItem != null)
				{
				ITimerTime timerTimeLast = (ITimerTime)this.lastSelectedLvItem.Tag;
				timerTimeLast.TempBlocked = false;
				}
			ListView.SelectedListViewItemCollection selectedItems = this.lvAlarms.SelectedItems;
			if (selectedItems.Count != 1)
				{
				this.btnRemove.Enabled = false;
				this.btnStopAlarm.Enabled = false;
				this.dtpDate.Enabled = false;
				this.dtpTime.Enabled = false;
				this.dtpDateUser.Enabled = false;
				this.dtpTimeUser.Enabled = false;
				this.chkbOn.Enabled = false;
				this.chkbSound.Enabled = false;

				this.rdbSingleTime.Enabled = false;
				this.rdbHourLy.Enabled = false;
				this.rdbDayly.Enabled = false;
				this.rdbWeekly.Enabled = false;
				this.rdbMonthly.Enabled = false;
				this.rdbYearly.Enabled = false;
				this.txRemark.Enabled = false;
				this.lastSelectedLvItem = null;
				}
			else
				{
				this.btnRemove.Enabled = true;

				this.chkbOn.Enabled = true;
				this.chkbSound.Enabled = true;

				this.rdbSingleTime.Enabled = true;
				this.rdbHourLy.Enabled = true;
				this.rdbDayly.Enabled = true;
				this.rdbWeekly.Enabled = true;
				this.rdbMonthly.Enabled = true;
				this.rdbYearly.Enabled = true;
				this.txRemark.Enabled = true;
				ListViewItem lvItem = selectedItems[0];
				this.lastSelectedLvItem = lvItem;
				ITimerTime timerTime = (ITimerTime) lvItem.Tag;
				// The selected entry stays TempBlocked until another row is selected or the form
				// closes.
				timerTime.TempBlocked = true;
				// Initial state only; guiTimer_Tick keeps this in step with Raised afterwards.
				this.btnStopAlarm.Enabled = timerTime.Raised;

				this.dtpDate.Enabled = true;
				this.dtpTime.Enabled = true;
				this.dtpDateUser.Enabled = true;
				this.dtpTimeUser.Enabled = true;
				DateTime dt = timerTime.DateTime;
				this.dtpDate.Value = dt;
				this.dtpTime.Value = dt;
				this.dtpDateUser.Value = this.ToUserTime(dt);
				this.dtpTimeUser.Value = this.ToUserTime(dt);
				this.chkbOn.Checked = timerTime.On;
				this.chkbSound.Checked = timerTime.Sound;

				switch (timerTime.TimeType)
					{
					case TimerTimeTypes.SingleTime:
						this.rdbSingleTime.Checked = true;
						break;
					case TimerTimeTypes.HourLy:
						this.rdbHourLy.Checked = true;
						break;
					case TimerTimeTypes.Dayly:
						this.rdbDayly.Checked = true;
						break;
					case TimerTimeTypes.Weekly:
						this.rdbWeekly.Checked = true;
						break;
					case TimerTimeTypes.Monthly:
						this.rdbMonthly.Checked = true;
						break;
					case TimerTimeTypes.Yearly:
						this.rdbYearly.Checked = true;
						break;
					}
				this.txRemark.Text = timerTime.Remark;
				// Called last so the picker formats and enabled states follow the entry's
				// TimeType; this may disable date pickers enabled just above.
				this.SetDtpDateFormat();
				}
			}

		/// <summary>
		/// Enables the date pickers only for alarm types whose date part matters. It sets display
		/// formats per type: HourLy shows only minutes and seconds, Weekly the weekday
		/// abbreviation, Monthly the day number, and Yearly the day and month name. With no single
		/// selection it only disables the date pickers.
		/// </summary>
		private void SetDtpDateFormat()
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				this.dtpDate.Enabled = false;
				this.dtpDateUser.Enabled = false;
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			switch (timerTime.TimeType)
				{
				case TimerTimeTypes.SingleTime:
					this.dtpDate.Enabled = true;
					this.dtpDate.Format = DateTimePickerFormat.Long;
					this.dtpDateUser.Enabled = true;
					this.dtpDateUser.Format = DateTimePickerFormat.Long;
					this.dtpTime.Format = DateTimePickerFormat.Time;
					this.dtpTimeUser.Format = DateTimePickerFormat.Time;
					break;
				case TimerTimeTypes.HourLy:
					this.dtpDate.Enabled = false;
					this.dtpDateUser.Enabled = false;
					this.dtpTime.Format = DateTimePickerFormat.Custom;
					this.dtpTimeUser.Format = DateTimePickerFormat.Custom;
					this.dtpTime.CustomFormat = " : mm:ss";
					this.dtpTimeUser.CustomFormat = " : mm:ss";
					break;
				case TimerTimeTypes.Dayly:
					this.dtpDate.Enabled = false;
					this.dtpDateUser.Enabled = false;
					this.dtpTime.Format = DateTimePickerFormat.Time;
					this.dtpTimeUser.Format = DateTimePickerFormat.Time;
					break;
				case TimerTimeTypes.Weekly:
					this.dtpDate.Enabled = true;
					this.dtpDate.Format = DateTimePickerFormat.Custom;
					this.dtpDate.CustomFormat = "ddd";
					this.dtpDateUser.Enabled = true;
					this.dtpDateUser.Format = DateTimePickerFormat.Custom;
					this.dtpDateUser.CustomFormat = "ddd";
					this.dtpTime.Format = DateTimePickerFormat.Time;
					this.dtpTimeUser.Format = DateTimePickerFormat.Time;
					break;
				case TimerTimeTypes.Monthly:
					this.dtpDate.Enabled = true;
					this.dtpDate.Format = DateTimePickerFormat.Custom;
					this.dtpDate.CustomFormat = "dd";
					this.dtpDateUser.Enabled = true;
					this.dtpDateUser.Format = DateTimePickerFormat.Custom;
					this.dtpDateUser.CustomFormat = "dd";
					this.dtpTime.Format = DateTimePickerFormat.Time;
					this.dtpTimeUser.Format = DateTimePickerFormat.Time;
					break;
				case TimerTimeTypes.Yearly:
					this.dtpDate.Enabled = true;
					this.dtpDate.Format = DateTimePickerFormat.Custom;
					this.dtpDate.CustomFormat = "dd    of MMMM";
					this.dtpDateUser.Enabled = true;
					this.dtpDateUser.Format = DateTimePickerFormat.Custom;
					this.dtpDateUser.CustomFormat = "dd    of MMMM";
					this.dtpTime.Format = DateTimePickerFormat.Time;
					this.dtpTimeUser.Format = DateTimePickerFormat.Time;
					break;
				}
			}

		private void btnAdd_Click(object sender, System.EventArgs e)
			{
			// The current time is converted into the clock's location time and truncated to the
			// whole minute. For example, 14:37:52.5 becomes 14:37:00. The result is stored as a
			// single-time alarm with an empty remark.
			DateTime dt = this.ToLoctionTime(DateTime.Now);
			DateTime newDt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
			ITimerTime timerTime = this.singleClock.ScTimer.AddTime(newDt, TimerTimeTypes.SingleTime, "");
			this.lvAlarms.Add(timerTime, this.ToUserTime(timerTime.DateTime), true);
			}

		/// <summary>
		/// After a confirmation dialog, stops any running alarm, clears Raised and removes the
		/// entry from the timer and from the list. It then selects the row just above the removed
		/// one, or row 0 when the first row was removed. For example, deleting index 2 selects
		/// index 1.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			InfoForm infoForm = new InfoForm();
			infoForm.Message01 = "Do you realy want to delete";
			infoForm.Message02 = "the selected timer";
			infoForm.YesEnabled = true;
			infoForm.NoEnabled = true;
			DialogResult dlgResult = infoForm.ShowDialog(this);
			if (dlgResult != DialogResult.Yes)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			this.singleClock.StopAlarm(timerTime);
			timerTime.Raised = false;
			this.singleClock.ScTimer.RemoveTime(timerTime);
			// The list row must go only after the entry is out of ScTimer, because index still
			// identifies both at this point.
			this.lvAlarms.Items.RemoveAt(index);
			if (this.lvAlarms.Items.Count > 0)
				{
				if (index - 1 >= 0)
					{
					this.lvAlarms.Items[index - 1].Selected = true;
					}
				else
					{
					this.lvAlarms.Items[0].Selected = true;
					}
				}
			}

		/// <summary>
		/// Stops the ringing alarm of the selected entry and clears Raised.
		/// </summary>
		private void btnStopAlarm_Click(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			this.singleClock.StopAlarm(timerTime);
			timerTime.Raised = false;
			if (timerTime.TimeType == TimerTimeTypes.SingleTime)
				{
				// Unchecking raises chkbOn_CheckedChanged, which switches the single-time entry
				// off and refreshes its row.
				this.chkbOn.Checked = false;
				}
			}

		/// <summary>
		/// Each of the four picker handlers stores the whole DateTime of its picker in the entry.
		/// It then mirrors that value into the other three pickers under inUpate, and finally
		/// refreshes the row. The location pickers take the value as is; the user pickers convert
		/// it first with ToLoctionTime.
		/// </summary>
		private void dtpDate_ValueChanged(object sender, System.EventArgs e)
			{
			if (this.inUpate)
				{
				return;
				}
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			timerTime.DateTime = this.dtpDate.Value;
			inUpate = true;
			// The date and time pickers of one zone always carry the same full DateTime, so
			// copying the whole value keeps the two in step.
			this.dtpTime.Value = this.dtpDate.Value;
			this.dtpDateUser.Value = this.ToUserTime(timerTime.DateTime);
			this.dtpTimeUser.Value = this.ToUserTime(timerTime.DateTime);
			inUpate = false;
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void dtpDateUser_ValueChanged(object sender, System.EventArgs e)
			{
			if (this.inUpate)
				{
				return;
				}
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			// The user-side value is turned back into location time before storing, because
			// entries keep their DateTime in location time.
			DateTime dt = this.ToLoctionTime(this.dtpDateUser.Value);
			timerTime.DateTime = dt;
			inUpate = true;
			// The paired user picker receives the unconverted user value, while the location
			// pickers get the converted one.
			this.dtpTimeUser.Value = this.dtpDateUser.Value;
			this.dtpDate.Value = dt;
			this.dtpTime.Value = dt;
			inUpate = false;
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void dtpTime_ValueChanged(object sender, System.EventArgs e)
			{
			if (this.inUpate)
				{
				return;
				}
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			timerTime.DateTime = this.dtpTime.Value;
			inUpate = true;
			this.dtpDate.Value = this.dtpTime.Value;
			this.dtpDateUser.Value = this.ToUserTime(timerTime.DateTime);
			this.dtpTimeUser.Value = this.ToUserTime(timerTime.DateTime);
			inUpate = false;
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void dtpTimeUser_ValueChanged(object sender, System.EventArgs e)
			{
			if (this.inUpate)
				{
				return;
				}
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			DateTime dt = this.ToLoctionTime(this.dtpTimeUser.Value);
			timerTime.DateTime = dt;
			inUpate = true;
			this.dtpDateUser.Value = this.dtpTimeUser.Value;
			this.dtpDate.Value = dt;
			this.dtpTime.Value = dt;
			inUpate = false;
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		/// <summary>
		/// Writes the On flag and refreshes the row, whose "On" column shows it.
		/// </summary>
		private void chkbOn_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			timerTime.On = this.chkbOn.Checked;
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		/// <summary>
		/// Only the entry's Sound flag changes; the row is not refreshed. The check box itself
		/// stays hidden.
		/// </summary>
		private void chkbSound_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			timerTime.Sound = this.chkbSound.Checked;
			}

		/// <summary>
		/// Each radio handler also fires for the button being unchecked. Only the newly checked one
		/// writes TimeType, but both reformat the pickers and refresh the row.
		/// </summary>
		private void rdbSingleTime_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			if (this.rdbSingleTime.Checked)
				{
				timerTime.TimeType = TimerTimeTypes.SingleTime;
				}
			this.SetDtpDateFormat();
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void rdbHourLy_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			if (this.rdbHourLy.Checked)
				{
				timerTime.TimeType = TimerTimeTypes.HourLy;
				}
			this.SetDtpDateFormat();
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void rdbDayly_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			if (this.rdbDayly.Checked)
				{
				timerTime.TimeType = TimerTimeTypes.Dayly;
				}
			this.SetDtpDateFormat();
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void rdbWeekly_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			if (this.rdbWeekly.Checked)
				{
				timerTime.TimeType = TimerTimeTypes.Weekly;
				}
			this.SetDtpDateFormat();
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void rdbMonthly_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			if (this.rdbMonthly.Checked)
				{
				timerTime.TimeType = TimerTimeTypes.Monthly;
				}
			this.SetDtpDateFormat();
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		private void rdbYearly_CheckedChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			if (this.rdbYearly.Checked)
				{
				timerTime.TimeType = TimerTimeTypes.Yearly;
				}
			this.SetDtpDateFormat();
			this.lvAlarms.ChangeListViewItem(index, timerTime, this.ToUserTime(timerTime.DateTime));
			}

		/// <summary>
		/// Stores each edit of the remark, capped at 100 characters by MaxLength, and updates only
		/// the remark cell of the row.
		/// </summary>
		private void txRemark_TextChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedIndexCollection indices = this.lvAlarms.SelectedIndices;
			if (indices.Count != 1)
				{
				return;
				}
			int index = indices[0];
			ITimerTime timerTime = (ITimerTime) this.lvAlarms.Items[index].Tag;
			timerTime.Remark = this.txRemark.Text;
			this.lvAlarms.ChangeListViewItem(index, timerTime.Remark);
			}

		/// <summary>
		/// Converts location time to user time through UTC: the clock's LocationData gives UTC, and
		/// locationLocal maps it on.
		/// </summary>
		private DateTime ToUserTime(DateTime locationTime)
			{
			return this.locationLocal.FromUtc (this.singleClock.LocationData.ToUtc(locationTime));
			}

		/// <summary>
		/// Inverse of ToUserTime: user time goes to UTC through locationLocal, then into the
		/// clock's location time.
		/// </summary>
		private DateTime ToLoctionTime(DateTime userTime)
			{
			return this.singleClock.LocationData.FromUtc(this.locationLocal.ToUtc(userTime));
			}

		/// <summary>
		/// Polls the selected entry's Raised flag at the timer's default interval, because an alarm
		/// can start while the dialog is open and nothing else here updates the Stop Alarm button.
		/// </summary>
		private void guiTimer_Tick(object sender, System.EventArgs e)
			{
			ListView.SelectedListViewItemCollection selectedItems = this.lvAlarms.SelectedItems;
			if (selectedItems.Count != 1)
				{
				return;
				}
			ListViewItem lvItem = selectedItems[0];
			ITimerTime timerTime = (ITimerTime) lvItem.Tag;
			this.btnStopAlarm.Enabled = timerTime.Raised;
			}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
			{
			this.Close();
			}

		/// <summary>
		/// Releases the last edited entry's TempBlocked before notifying listeners through
		/// evDlgClosed.
		/// </summary>
		protected override void OnClosed(EventArgs e)
			{
			base.OnClosed (e);
			if (this.lastSelectedLvItem != null)
				{
				ITimerTime timerTimeLast = (ITimerTime)this.lastSelectedLvItem.Tag;
				timerTimeLast.TempBlocked = false;
				}
			if (this.evDlgClosed != null)
				{
				this.evDlgClosed(this, EventArgs.Empty);
				}
			}

		/// <summary>
		/// Clears deactivated, then revalidates the clock. Controls become visible again only if
		/// the clock still exists and its location is unchanged. Otherwise messageText is switched
		/// to the matching notice and the controls stay hidden from OnDeactivate. The Invalidate
		/// call repaints so OnPaint shows or drops the message.
		/// </summary>
		protected override void OnActivated(EventArgs e)
			{
			base.OnActivated (e);
			this.deactivated = false;
			this.CheckSelectedSingleClock();
			if (this.singleClock != null)
				{
				if (!this.locationChanged)
					{
					foreach (Control ctrl in this.Controls)
						{
						// chkbSound is skipped so it keeps the hidden state set in
						// InitializeComponent.
						if (ctrl != this.chkbSound)
							{
							ctrl.Visible = true;
							}
						}
					// Shows the marker border on the edited clock while this form is active;
					// OnDeactivate turns it off again.
					this.singleClock.ScProp.ShowMarkerBorder = true;
					}
				else
					{
					this.messageText = "The location of the selected Clock was changed - Please close this window";
					}
				}
			else
				{
				this.messageText = "The selected Clock was removed - Please close this window";
				}
			this.Invalidate();
			}

		/// <summary>
		/// Hides every control and marks the form deactivated, so the next paint shows messageText
		/// instead of the editors.
		/// </summary>
		protected override void OnDeactivate(EventArgs e)
			{
			base.OnDeactivate (e);
			if (this.singleClock != null)
				{
				this.singleClock.ScProp.ShowMarkerBorder = false;
				}
			foreach (Control ctrl in this.Controls)
				{
				ctrl.Visible = false;
				}
			this.deactivated = true;
			this.Invalidate();
			}

		protected override void OnPaint(PaintEventArgs e)
			{
			base.OnPaint (e);
			// Draws messageText in a fixed 500 by 100 box whenever the clock is gone, its location
			// changed, or the form is not active.
			if (this.singleClock == null || this.locationChanged || this.deactivated)
				{
				Font stringFont = new Font("Arial", 18.0F);

				Brush stringFontBrush = new SolidBrush(SystemColors.GrayText);

				StringFormat stringFormat = new StringFormat();
				e.Graphics.DrawString(this.messageText, stringFont, stringFontBrush, new Rectangle(10, 10, 500, 100), stringFormat);

				stringFont.Dispose();
				stringFontBrush.Dispose();
				stringFormat.Dispose();
				}
			}

		/// <summary>
		/// Only sets the flag; OnActivated and OnPaint act on it the next time the form is
		/// activated or repainted.
		/// </summary>
		private void singleClock_evLocationChanged(object sender, System.EventArgs e)
			{
			this.locationChanged = true;
			}
		}
	}
