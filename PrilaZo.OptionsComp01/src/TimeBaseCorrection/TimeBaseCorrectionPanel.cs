/*
 * A panel for correcting the local offset to UTC. It reads the Windows offset and the stored
 * correction from TimeBase, shows both, and puts their sum in the up-down control. Once Init has
 * supplied main, each change of that value writes the new correction back to TimeBase and sets
 * every clock to one shared UTC instant. Reset returns the value to the Windows offset through the
 * same handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PrilaZo.InterfSc;
using PrilaZo.TZones;

namespace PrilaZo.OptionsComp01.TimeBaseCorrection
{
    public class TimeBaseCorrectionPanel : UserControl
    {
        private Label label15;
        private Label label13;
        private Label lblOffsetTimeZone;
        private NumericUpDown nupUtcHours;
        private Label label1;
        private Label label3;
        private Label label5;
        private Label label10;
        private Button btnResettoDefault;
        private Label label12;
        private Label label14;
        private Label label11;
        private Label lblCorrection;
        private Label label2;
        private Button btnClose;
        private double utcOffsetNotCorrected;

        private double utcOffsetCorrected;
        private double utcCorrection;
        IMain main = null;
        private System.ComponentModel.IContainer components = null;

        public TimeBaseCorrectionPanel()
        {
            InitializeComponent();

             utcOffsetNotCorrected = TimeBase.MsWinLocalUtcOffset;
            utcCorrection = TimeBase.LocalTimeUtcOffsetCorr;
             utcOffsetCorrected = utcOffsetNotCorrected + utcCorrection;
            lblOffsetTimeZone.Text = utcOffsetNotCorrected.ToString("0.00");
            lblCorrection.Text = utcCorrection.ToString("0.00");
            // Setting Value here raises ValueChanged, but main is still null so the handler
            // returns at once; the sum must lie in the control's -15 to 15 range or the assignment
            // throws ArgumentOutOfRangeException.
            nupUtcHours.Value = (decimal)utcOffsetCorrected;
        }

        /// <summary>
        /// OptionDialog calls this each time the tab is selected, and until then value changes are
        /// ignored.
        /// </summary>
        public void Init(IMain main)
        {
            this.main = main;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblOffsetTimeZone = new System.Windows.Forms.Label();
            this.nupUtcHours = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnResettoDefault = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblCorrection = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nupUtcHours)).BeginInit();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(272, 376);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(32, 23);
            this.label15.TabIndex = 48;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(216, 376);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 23);
            this.label13.TabIndex = 47;
            this.label13.Text = "Correct here";
            // 
            // lblOffsetTimeZone
            // 
            this.lblOffsetTimeZone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOffsetTimeZone.Location = new System.Drawing.Point(104, 352);
            this.lblOffsetTimeZone.Name = "lblOffsetTimeZone";
            this.lblOffsetTimeZone.Size = new System.Drawing.Size(40, 23);
            this.lblOffsetTimeZone.TabIndex = 40;
            // 
            // nupUtcHours
            // 
            this.nupUtcHours.DecimalPlaces = 2;
            this.nupUtcHours.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.nupUtcHours.Location = new System.Drawing.Point(248, 352);
            this.nupUtcHours.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nupUtcHours.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            -2147483648});
            this.nupUtcHours.Name = "nupUtcHours";
            this.nupUtcHours.ReadOnly = true;
            this.nupUtcHours.Size = new System.Drawing.Size(48, 20);
            this.nupUtcHours.TabIndex = 43;
            this.nupUtcHours.ValueChanged += new System.EventHandler(this.nupUtcHours_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 32);
            this.label1.TabIndex = 27;
            this.label1.Text = "You can change here the offset to Universal Time for your location";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(408, 72);
            this.label3.TabIndex = 25;
            this.label3.Text = "In some cases you are at a location, where it is not possible to select the righ" +
                "t time zone in MS-Windows. In these cases you have selected in MS-Windows a time" +
                " zone best possible. But for the World Clock the offset to Universal Time may b" +
                "e wrong. Mostly this is the case, when the time, when Daylight Saving time chang" +
                "es is not correct. For this use the correction here.";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 200);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(416, 48);
            this.label5.TabIndex = 29;
            this.label5.Text = "When you correct here to a correction value for example -2, all clocks, but not L" +
                "ocal will be 2 hours later. For example for +3 all clocks, but not Local will b" +
                "e 3 hours earlier. So, when you see, that all clocks may be wrong, it can be nes" +
                "secary to correct here.";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 328);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(176, 23);
            this.label10.TabIndex = 38;
            this.label10.Text = "Offset to Universial Time in Hours:";
            // 
            // btnResettoDefault
            // 
            this.btnResettoDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResettoDefault.Location = new System.Drawing.Point(16, 424);
            this.btnResettoDefault.Name = "btnResettoDefault";
            this.btnResettoDefault.Size = new System.Drawing.Size(168, 23);
            this.btnResettoDefault.TabIndex = 44;
            this.btnResettoDefault.Text = "Reset to default";
            this.btnResettoDefault.Click += new System.EventHandler(this.btnResettoDefault_Click);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 352);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 32);
            this.label12.TabIndex = 35;
            this.label12.Text = "MS-Windows offset:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(160, 352);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 23);
            this.label14.TabIndex = 32;
            this.label14.Text = "Corrected offset:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(312, 352);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 23);
            this.label11.TabIndex = 33;
            this.label11.Text = "Correction:";
            // 
            // lblCorrection
            // 
            this.lblCorrection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCorrection.Location = new System.Drawing.Point(384, 352);
            this.lblCorrection.Name = "lblCorrection";
            this.lblCorrection.Size = new System.Drawing.Size(40, 23);
            this.lblCorrection.TabIndex = 34;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(352, 32);
            this.label2.TabIndex = 27;
            this.label2.Text = "Generally it is not nessary to make any changes here.";
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(200, 424);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(168, 23);
            this.btnClose.TabIndex = 44;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // TimeBaseCorrectionPanel
            // 
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lblOffsetTimeZone);
            this.Controls.Add(this.nupUtcHours);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnResettoDefault);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lblCorrection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClose);
            this.Name = "TimeBaseCorrectionPanel";
            this.Size = new System.Drawing.Size(432, 488);
            ((System.ComponentModel.ISupportInitialize)(this.nupUtcHours)).EndInit();
            this.ResumeLayout(false);
        }


        private void nupUtcHours_ValueChanged(object sender, EventArgs e)
        {
            if (main == null) return;
            utcOffsetCorrected = (double)nupUtcHours.Value;
            // For example, with a Windows offset of 1.00 and a chosen value of 3.00, the
            // correction is 2.00, shown as "2.00" and stored in TimeBase.
            utcCorrection  = utcOffsetCorrected - utcOffsetNotCorrected;
            lblCorrection.Text = utcCorrection.ToString("0.00");
            TimeBase.LocalTimeUtcOffsetCorr = utcCorrection;

            IScManager scManager = main.CombinedClock.ScManager;
            // This is read once so that every clock is set to the same instant.
            DateTime utcNow = TimeBase.UtcNow; 
            foreach (ISingleClock sClock in scManager)
            {
                LocationData locData = sClock.LocationData;
                // Clocks whose region, country and location are all "Local" get a new default
                // LocationData.
                if (locData.Region == "Local" && locData.Country == "Local" && locData.Location == "Local")
                    sClock.LocationData = new LocationData();
                sClock.DateTimeUtc = utcNow;
            }
        }

        private void btnResettoDefault_Click(object sender, EventArgs e)
        {
            // This goes through nupUtcHours_ValueChanged, which computes a correction of 0.
            nupUtcHours.Value = (decimal)utcOffsetNotCorrected;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }
    }
}
