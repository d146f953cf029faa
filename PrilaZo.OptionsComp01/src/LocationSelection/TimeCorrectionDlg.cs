/*
 * A dialog for correcting one location's offset to universal time. It shows two digital clocks:
 * one with the location's original data, one with a copy that carries the correction as an extra
 * time span. The constructor fills the labels, sets the spinner, builds the corrected copy, binds
 * both clocks, restores the saved 24-hour setting and starts the timer. Spinner changes, including
 * the reset button's, go through one handler that recomputes the correction and rebinds the
 * corrected clock. Each timer tick advances both clocks together, and the result is read through
 * UtcCorrection.
 */
namespace PrilaZo.OptionsComp01.LocationSelection {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;

	using PrilaZo.InterfSc;
	using PrilaZo.LocationDbComp01;
	using PrilaZo.SingleClocks.BaseClocks;
	using PrilaZo.TZones;
	using PrilaZo.Uni;

	/// <summary>
	/// Summary for TimeCorrectionDlg.
	/// </summary>
	internal class TimeCorrectionDlg : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblContinent;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown nupUtcHours;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnResettoDefault;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblOffsetTimeZone;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblCorrection;
		/// <summary>
		/// The timezone's own offset in hours. It is set once in the constructor and is the
		/// baseline for every correction.
		/// </summary>
		private double utcOffsetNotCorrected;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// Shows the uncorrected data. Its DateTimeUtc also serves as the tick handler's record of
		/// the last redraw for both clocks.
		/// </summary>
		private SingleClock selectedTimeZoneClock;
		private System.Windows.Forms.Timer tickTimer;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private SingleClock correctedClock;
		private TimeTableKey timeTableKey;
		/// <summary>
		/// Follows the spinner value. The constructor and the ValueChanged handler set it, and each
		/// time they also set utcCorrection from it.
		/// </summary>
		private double utcOffsetCorrected;
		private double utcCorrection;
		private LocationData currentLocationDataUncorrected;
		private System.Windows.Forms.CheckBox chkb24HoursMode;
		/// <summary>
		/// Replaced by a new object on each recompute. It stays null if no uncorrected data was
		/// ever supplied.
		/// </summary>
		private LocationData currentLocationDataCorrected;
		
		private System.Windows.Forms.Label lblX01;
		private System.Windows.Forms.Label lblX02;
		private System.Windows.Forms.Label lblX03;

		/// <summary>
		/// Holds the stored 24-hour preference, which is read in the constructor and written by the
		/// checkbox handler.
		/// </summary>
		private IDataDoc ddoc;
		/// <summary>
		/// Defaults to false, yet the warning labels start visible, because only the setter changes
		/// their visibility.
		/// </summary>
		private bool standardLocation;

		/// <summary>
		/// Stores the correction as corrected minus uncorrected offset. For example, 5.75 - 5.00
		/// gives 0.75.
		/// </summary>
		public TimeCorrectionDlg(TimeTableKey key, double utcOffsetCorrected, double utcOffsetNotCorrected, LocationData currentLocationDataUncorrected, IDataDoc ddoc) {
			this.timeTableKey = key;
			// Every control field stays null until this runs, so all control access below must
			// come after it.
			InitializeComponent();
			this.selectedTimeZoneClock.SetAutoVisualDataManager();
			this.correctedClock.SetAutoVisualDataManager();
			// Must be set before chkb24HoursMode.Checked is assigned below, because its
			// CheckedChanged handler writes to ddoc.
			this.ddoc = ddoc;
			this.lblContinent.Text =  key.Region;
			this.lblCountry.Text =  key.Country;
			this.lblLocation.Text = key.Location;
			this.utcOffsetCorrected = utcOffsetCorrected;
			this.utcOffsetNotCorrected = utcOffsetNotCorrected;
			this.utcCorrection = utcOffsetCorrected - utcOffsetNotCorrected; 
			// Two decimals, so an offset of 5.5 shows as "5.50".
			this.lblOffsetTimeZone.Text = utcOffsetNotCorrected.ToString("0.00");
			this.lblCorrection.Text = utcCorrection.ToString("0.00");
			// The spinner allows -15 to 15 hours in 0.25 steps. A value outside that range throws
			// here. If the value differs from the initial zero, assigning it raises ValueChanged,
			// which recomputes the correction and the corrected data.
			this.nupUtcHours.Value = (decimal)utcOffsetCorrected;
			this.selectedTimeZoneClock.ChangeClockType(ClockType.Digital);
			this.selectedTimeZoneClock.SpecialBackgroundColor = this.BackColor;
			this.correctedClock.ChangeClockType(ClockType.Digital);
			this.correctedClock.SpecialBackgroundColor = this.BackColor;
			// This is assigned after the spinner value, so the ValueChanged raised there found no
			// source data and built nothing. The explicit call below fills that gap.
			this.currentLocationDataUncorrected = currentLocationDataUncorrected;
			// Must run before correctedClock.LocationData is assigned, because it builds
			// currentLocationDataCorrected.
			CalcCurrentLoctionDataCorrected();
			this.selectedTimeZoneClock.LocationData = currentLocationDataUncorrected;
			this.correctedClock.LocationData = currentLocationDataCorrected;
			// Raises CheckedChanged only when the stored setting is true, which applies 24-hour
			// mode to both clocks.
			this.chkb24HoursMode.Checked = ddoc.TimeZoneCorrection24Hours;
			// The designer sets no Interval, so the timer fires at the Windows Forms default of
			// 100 ms.
			this.tickTimer.Start();
		}

		/// <summary>
		/// Builds a copy of the location with the offset difference as its extra time span. For
		/// example, 5.75 vs 5.00 gives 45 minutes. When there is no uncorrected data, the previous
		/// corrected data is left as it was.
		/// </summary>
		private void CalcCurrentLoctionDataCorrected() {
			if (currentLocationDataUncorrected == null) return;
			TimeSpan tsTempCorrected =  Utils01.UtcOffsetFromDouble(this.utcOffsetCorrected);
			TimeSpan tsTempNotCorrected =  Utils01.UtcOffsetFromDouble(this.utcOffsetNotCorrected);
			TimeSpan tsTemp = tsTempCorrected - tsTempNotCorrected;
			// Every field except the extra span is copied from the uncorrected data, so the two
			// clocks differ only by the correction.
			currentLocationDataCorrected = new LocationData (
					this.currentLocationDataUncorrected.Region,
					this.currentLocationDataUncorrected.Country,
					this.currentLocationDataUncorrected.Location,
					this.currentLocationDataUncorrected.ShortLocationName,
					this.currentLocationDataUncorrected.TimeZone,
					this.currentLocationDataUncorrected.OwnDefinedLocation,
					tsTemp
				);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The container owns tickTimer, so disposing it also stops the ticks.
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeCorrectionDlg));
			this.label1 = new System.Windows.Forms.Label();
			this.lblX01 = new System.Windows.Forms.Label();
			this.lblX02 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblX03 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblContinent = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblCountry = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.nupUtcHours = new System.Windows.Forms.NumericUpDown();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnResettoDefault = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.lblOffsetTimeZone = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblCorrection = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.selectedTimeZoneClock = new SingleClock();
			this.tickTimer = new System.Windows.Forms.Timer(this.components);
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.correctedClock = new SingleClock();
			this.chkb24HoursMode = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.nupUtcHours)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "You can change here the offset to Universal Time for the selected location";
			// 
			// lblX01
			// 
			this.lblX01.BackColor = System.Drawing.Color.Red;
			this.lblX01.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblX01.Location = new System.Drawing.Point(16, 88);
			this.lblX01.Name = "lblX01";
			this.lblX01.Size = new System.Drawing.Size(176, 23);
			this.lblX01.TabIndex = 0;
			this.lblX01.Text = "ATTENTION !";
			this.lblX01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblX02
			// 
			this.lblX02.Location = new System.Drawing.Point(16, 120);
			this.lblX02.Name = "lblX02";
			this.lblX02.Size = new System.Drawing.Size(304, 48);
			this.lblX02.TabIndex = 0;
			this.lblX02.Text = "Do not make any changes here, if not absolutely necessary. Only if a clock with this location is wrong in time you should correct the time here.";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(296, 32);
			this.label4.TabIndex = 0;
			this.label4.Text = "Changes take place only for the selected location, NOT for the timezone of the lo" +
				"cation.";
			// 
			// lblX03
			// 
			this.lblX03.Location = new System.Drawing.Point(16, 176);
			this.lblX03.Name = "lblX03";
			this.lblX03.Size = new System.Drawing.Size(304, 48);
			this.lblX03.TabIndex = 0;
			this.lblX03.Text = "If for a location the time is wrong and you make here a correction, please inform " +
				"us, so we can correct the location database.";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 232);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 23);
			this.label6.TabIndex = 1;
			this.label6.Text = "Continent:";
			// 
			// lblContinent
			// 
			this.lblContinent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblContinent.Location = new System.Drawing.Point(88, 232);
			this.lblContinent.Name = "lblContinent";
			this.lblContinent.Size = new System.Drawing.Size(264, 23);
			this.lblContinent.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 264);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 23);
			this.label7.TabIndex = 1;
			this.label7.Text = "Country:";
			// 
			// lblCountry
			// 
			this.lblCountry.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCountry.Location = new System.Drawing.Point(88, 264);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(264, 23);
			this.lblCountry.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 296);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 23);
			this.label8.TabIndex = 1;
			this.label8.Text = "Location:";
			// 
			// lblLocation
			// 
			this.lblLocation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLocation.Location = new System.Drawing.Point(88, 296);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(264, 23);
			this.lblLocation.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(88, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(288, 23);
			this.label9.TabIndex = 1;
			this.label9.Text = "Only for the location above the changes have an effect.";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 360);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(176, 23);
			this.label10.TabIndex = 1;
			this.label10.Text = "Offset to Universial Time in Hours:";
			// 
			// nupUtcHours
			// 
			this.nupUtcHours.DecimalPlaces = 2;
			this.nupUtcHours.Increment = new System.Decimal(new int[] {
																		  25,
																		  0,
																		  0,
																		  131072});
			this.nupUtcHours.Location = new System.Drawing.Point(256, 384);
			this.nupUtcHours.Maximum = new System.Decimal(new int[] {
																		15,
																		0,
																		0,
																		0});
			this.nupUtcHours.Minimum = new System.Decimal(new int[] {
																		15,
																		0,
																		0,
																		-2147483648});
			this.nupUtcHours.Name = "nupUtcHours";
			this.nupUtcHours.ReadOnly = true;
			this.nupUtcHours.Size = new System.Drawing.Size(48, 20);
			this.nupUtcHours.TabIndex = 2;
			this.nupUtcHours.ValueChanged += new System.EventHandler(this.nupUtcHours_ValueChanged);
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(216, 456);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(312, 456);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnResettoDefault
			// 
			this.btnResettoDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnResettoDefault.Location = new System.Drawing.Point(24, 456);
			this.btnResettoDefault.Name = "btnResettoDefault";
			this.btnResettoDefault.Size = new System.Drawing.Size(168, 23);
			this.btnResettoDefault.TabIndex = 3;
			this.btnResettoDefault.Text = "Reset to default";
			this.btnResettoDefault.Click += new System.EventHandler(this.btnResettoDefault_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 384);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(88, 23);
			this.label12.TabIndex = 1;
			this.label12.Text = "Timezone offset:";
			// 
			// lblOffsetTimeZone
			// 
			this.lblOffsetTimeZone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOffsetTimeZone.Location = new System.Drawing.Point(112, 384);
			this.lblOffsetTimeZone.Name = "lblOffsetTimeZone";
			this.lblOffsetTimeZone.Size = new System.Drawing.Size(40, 23);
			this.lblOffsetTimeZone.TabIndex = 1;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(168, 384);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 23);
			this.label14.TabIndex = 1;
			this.label14.Text = "Corrected offset:";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(320, 384);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 23);
			this.label11.TabIndex = 1;
			this.label11.Text = "Correction:";
			// 
			// lblCorrection
			// 
			this.lblCorrection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCorrection.Location = new System.Drawing.Point(392, 384);
			this.lblCorrection.Name = "lblCorrection";
			this.lblCorrection.Size = new System.Drawing.Size(40, 23);
			this.lblCorrection.TabIndex = 1;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(224, 407);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 23);
			this.label13.TabIndex = 4;
			this.label13.Text = "Correct here";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(280, 408);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(32, 23);
			this.label15.TabIndex = 5;
			// 
			// selectedTimeZoneClock
			// 
			this.selectedTimeZoneClock.AlarmTickSource = null;
			this.selectedTimeZoneClock.BackColor = System.Drawing.SystemColors.Control;
			this.selectedTimeZoneClock.DateTimeUtc = new System.DateTime(2005, 4, 28, 10, 16, 40, 462);
			this.selectedTimeZoneClock.Location = new System.Drawing.Point(376, 88);
			this.selectedTimeZoneClock.LocationData = ((PrilaZo.TZones.LocationData)(resources.GetObject("selectedTimeZoneClock.LocationData")));
			this.selectedTimeZoneClock.Name = "selectedTimeZoneClock";
			this.selectedTimeZoneClock.NoUpdate = false;
			this.selectedTimeZoneClock.Size = new System.Drawing.Size(104, 104);
			this.selectedTimeZoneClock.SpecialBackgroundColor = System.Drawing.Color.Black;
			this.selectedTimeZoneClock.TabIndex = 21;
			this.selectedTimeZoneClock.UseBackgroundMarking = false;
			this.selectedTimeZoneClock.UseBackgroundPic = false;
			// 
			// tickTimer
			// 
			this.tickTimer.Tick += new System.EventHandler(this.tickTimer_Tick);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(368, 56);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(136, 23);
			this.label16.TabIndex = 22;
			this.label16.Text = "Original TimeZone Time:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(368, 208);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(136, 23);
			this.label17.TabIndex = 22;
			this.label17.Text = "Corrected Time:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// correctedClock
			// 
			this.correctedClock.AlarmTickSource = null;
			this.correctedClock.BackColor = System.Drawing.SystemColors.Control;
			this.correctedClock.DateTimeUtc = new System.DateTime(2005, 4, 28, 10, 16, 40, 713);
			this.correctedClock.Location = new System.Drawing.Point(376, 232);
			this.correctedClock.LocationData = ((PrilaZo.TZones.LocationData)(resources.GetObject("correctedClock.LocationData")));
			this.correctedClock.Name = "correctedClock";
			this.correctedClock.NoUpdate = false;
			this.correctedClock.Size = new System.Drawing.Size(104, 104);
			this.correctedClock.SpecialBackgroundColor = System.Drawing.Color.Black;
			this.correctedClock.TabIndex = 23;
			this.correctedClock.UseBackgroundMarking = false;
			this.correctedClock.UseBackgroundPic = false;
			// 
			// chkb24HoursMode
			// 
			this.chkb24HoursMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkb24HoursMode.Location = new System.Drawing.Point(368, 16);
			this.chkb24HoursMode.Name = "chkb24HoursMode";
			this.chkb24HoursMode.TabIndex = 24;
			this.chkb24HoursMode.Text = "24 Hours Mode";
			this.chkb24HoursMode.CheckedChanged += new System.EventHandler(this.chkb24HoursMode_CheckedChanged);
			// 
			// TimeCorrectionDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(510, 492);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.chkb24HoursMode);
			this.Controls.Add(this.correctedClock);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.selectedTimeZoneClock);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.lblOffsetTimeZone);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.nupUtcHours);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblX01);
			this.Controls.Add(this.lblX02);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblX03);
			this.Controls.Add(this.lblContinent);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblCountry);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnResettoDefault);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.lblCorrection);
			this.Controls.Add(this.label17);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "TimeCorrectionDlg";
			this.Text = "Time Correction";
			((System.ComponentModel.ISupportInitialize)(this.nupUtcHours)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void nupUtcHours_ValueChanged(object sender, System.EventArgs e) {
			// Spinner steps are quarter hours, so the value converts to double without loss (for
			// example 5.75).
			this.utcOffsetCorrected = (double)this.nupUtcHours.Value;
			this.utcCorrection = utcOffsetCorrected - utcOffsetNotCorrected; 
			this.lblCorrection.Text = utcCorrection.ToString("0.00");
			CalcCurrentLoctionDataCorrected();
			// This is null when the handler runs during construction, before the uncorrected data
			// is set. The clock then keeps its designer data until the constructor binds it.
			if (currentLocationDataCorrected != null) correctedClock.LocationData = currentLocationDataCorrected;
		}

		/// <summary>
		/// Redraws only when the UTC hour or minute differs from the original clock's last tick.
		/// Seconds changes are ignored.
		/// </summary>
		private void tickTimer_Tick(object sender, System.EventArgs e) {
		DateTime utcTemp = TimeBase.UtcNow;
			// Only the original clock's time is checked. This works because both clocks are always
			// ticked together below.
			ISingleClock isc = selectedTimeZoneClock;
		DateTime dtLastUpdateUtc = isc.DateTimeUtc;
			// For example, if the last redraw was at 10:16 and it is now 10:17, both clocks get a
			// minute tick. At 11:00 they get an hour tick. At 10:16:59 nothing happens.
			if (utcTemp.Hour != dtLastUpdateUtc.Hour || utcTemp.Minute != dtLastUpdateUtc.Minute) {
				// A new hour needs an hour-and-minute tick. Otherwise only the minute hand is
				// ticked.
				if (utcTemp.Hour != dtLastUpdateUtc.Hour) {
					correctedClock.TickDateTime(utcTemp, PrilaZo.TZones.TickType.hour);
					selectedTimeZoneClock.TickDateTime(utcTemp, PrilaZo.TZones.TickType.hour);
				}
				else {
					correctedClock.TickDateTime(utcTemp, PrilaZo.TZones.TickType.minute);
					selectedTimeZoneClock.TickDateTime(utcTemp, PrilaZo.TZones.TickType.minute);
				}
			}

		}

		private void btnResettoDefault_Click(object sender, System.EventArgs e) {
			// Raises ValueChanged, so the correction returns to 0.00 and the corrected clock
			// matches the original.
			this.nupUtcHours.Value = (decimal)utcOffsetNotCorrected;
		}

		/// <summary>
		/// The caller reads this after the dialog closes. It is the last spinner value minus the
		/// uncorrected offset, whether OK or Cancel was pressed.
		/// </summary>
		public double UtcCorrection {
			get {
				return this.utcCorrection;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			// Setting DialogResult is what ShowDialog returns to the caller. Cancel still leaves
			// UtcCorrection readable.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close(); 
		}

		private void chkb24HoursMode_CheckedChanged(object sender, System.EventArgs e) {
			// Saves the setting so the next dialog opens in the same mode.
			ddoc.TimeZoneCorrection24Hours = chkb24HoursMode.Checked;
			// Both clocks must switch together so the two times stay comparable.
			selectedTimeZoneClock.ScProp.Clock24 = chkb24HoursMode.Checked;
			correctedClock.ScProp.Clock24 = chkb24HoursMode.Checked;
		}

		/// <summary>
		/// The constructor does not apply this. The caller must assign it to hide the warnings for
		/// non-standard locations.
		/// </summary>
		public bool StandardLocation {
			get {
				return this.standardLocation;
			}
			// The three warning labels show only for standard locations.
			set {
				this.standardLocation = value;
				this.lblX01.Visible = this.standardLocation;
				this.lblX02.Visible = this.standardLocation;
				this.lblX03.Visible = this.standardLocation;
			}
		}

	}
}
