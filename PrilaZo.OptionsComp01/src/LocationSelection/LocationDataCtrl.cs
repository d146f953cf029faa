/*
 * Shows a location's time zone details as read-only labels: the official zone name, the current
 * period, whether daylight saving is in effect, the total offset from universal time and, if one
 * is set, a manual correction. InitializeComponent only builds and places the labels. The
 * LocationData setter does all of the filling: it reads the TimeZone and the correction from the
 * assigned object and writes the labels once, at the moment of assignment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.TZones;
using PrilaZo.Uni;

namespace PrilaZo.OptionsComp01.LocationSelection
{
    internal class LocationDataCtrl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblOfficialTimeZoneName;
        private System.Windows.Forms.Label lblPeriodName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDayLightSavingTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCorrection;
        /// <summary>
        /// Shows the combined offset, which is the base offset plus the correction plus the
        /// daylight delta while daylight saving is active.
        /// </summary>
        private System.Windows.Forms.Label lblUtcOffsetX;
        /// <summary>
        /// This label, lblCorrection and lblCorrectionHours start hidden and are shown together by
        /// the setter only for a nonzero correction.
        /// </summary>
        private System.Windows.Forms.Label lblCorrectionLable;
        private System.Windows.Forms.Label lblCorrectionHours;
        /// <summary>
        /// Holds the last location assigned through the LocationData property.
        /// </summary>
        private LocationData locationData;
        
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public LocationDataCtrl()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
            this.lblOfficialTimeZoneName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPeriodName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDayLightSavingTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblUtcOffsetX = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCorrectionLable = new System.Windows.Forms.Label();
            this.lblCorrection = new System.Windows.Forms.Label();
            this.lblCorrectionHours = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblOfficialTimeZoneName
            // 
            this.lblOfficialTimeZoneName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOfficialTimeZoneName.Location = new System.Drawing.Point(120, 8);
            this.lblOfficialTimeZoneName.Name = "lblOfficialTimeZoneName";
            this.lblOfficialTimeZoneName.Size = new System.Drawing.Size(304, 23);
            this.lblOfficialTimeZoneName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 8);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "TimeZone:";
            // 
            // lblPeriodName
            // 
            this.lblPeriodName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPeriodName.Location = new System.Drawing.Point(120, 40);
            this.lblPeriodName.Name = "lblPeriodName";
            this.lblPeriodName.Size = new System.Drawing.Size(304, 23);
            this.lblPeriodName.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 40);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            this.label4.Text = "Current Period:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Daylight Saving Time:";
            // 
            // lblDayLightSavingTime
            // 
            this.lblDayLightSavingTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDayLightSavingTime.Location = new System.Drawing.Point(120, 72);
            this.lblDayLightSavingTime.Name = "lblDayLightSavingTime";
            this.lblDayLightSavingTime.Size = new System.Drawing.Size(304, 23);
            this.lblDayLightSavingTime.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 32);
            this.label2.TabIndex = 0;
            this.label2.Text = "Difference to Universal Time:";
            // 
            // lblUtcOffsetX
            // 
            this.lblUtcOffsetX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUtcOffsetX.Location = new System.Drawing.Point(120, 104);
            this.lblUtcOffsetX.Name = "lblUtcOffsetX";
            this.lblUtcOffsetX.Size = new System.Drawing.Size(56, 23);
            this.lblUtcOffsetX.TabIndex = 0;
            this.lblUtcOffsetX.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(184, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 23);
            this.label5.TabIndex = 1;
            this.label5.Text = "Hours";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCorrectionLable
            // 
            this.lblCorrectionLable.Location = new System.Drawing.Point(256, 104);
            this.lblCorrectionLable.Name = "lblCorrectionLable";
            this.lblCorrectionLable.Size = new System.Drawing.Size(64, 23);
            this.lblCorrectionLable.TabIndex = 0;
            this.lblCorrectionLable.Text = "Correction:";
            this.lblCorrectionLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCorrectionLable.Visible = false;
            // 
            // lblCorrection
            // 
            this.lblCorrection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCorrection.ForeColor = System.Drawing.Color.Red;
            this.lblCorrection.Location = new System.Drawing.Point(320, 104);
            this.lblCorrection.Name = "lblCorrection";
            this.lblCorrection.Size = new System.Drawing.Size(48, 23);
            this.lblCorrection.TabIndex = 0;
            this.lblCorrection.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblCorrection.Visible = false;
            // 
            // lblCorrectionHours
            // 
            this.lblCorrectionHours.Location = new System.Drawing.Point(376, 104);
            this.lblCorrectionHours.Name = "lblCorrectionHours";
            this.lblCorrectionHours.Size = new System.Drawing.Size(40, 23);
            this.lblCorrectionHours.TabIndex = 1;
            this.lblCorrectionHours.Text = "Hours";
            this.lblCorrectionHours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCorrectionHours.Visible = false;
            // 
            // LocationDataCtrl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.lblCorrection,
                                                                          this.label5,
                                                                          this.lblUtcOffsetX,
                                                                          this.lblDayLightSavingTime,
                                                                          this.lblOfficialTimeZoneName,
                                                                          this.label3,
                                                                          this.lblPeriodName,
                                                                          this.label4,
                                                                          this.label1,
                                                                          this.label2,
                                                                          this.lblCorrectionLable,
                                                                          this.lblCorrectionHours});
            this.Name = "LocationDataCtrl";
            this.Size = new System.Drawing.Size(432, 136);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The property is write-only, and assigning it is the only way the labels get filled; they
        /// are not refreshed later, so a daylight change after assignment needs a new assignment.
        /// </summary>
        public LocationData LocationData
        {
            set
            {
                locationData = value;
                if (locationData != null)
                {
                    // A non-null location is expected to carry a non-null TimeZone, because its
                    // members are read here without a check.
                    TZone tz = locationData.TimeZone;
                    lblOfficialTimeZoneName.Text = tz.OfficialTZoneName;
                    DaylightPeriod dp = tz.DaylightPeriod;
                    // The correction is added before the daylight check, so the displayed total
                    // includes it in every case; e.g. a +1 h base, a +0.5 h correction and an
                    // active +1 h delta sum to a 2.5 h TimeSpan.
                    TimeSpan offs = tz.UtcOffset + locationData.TimeCorrectionOffset;
                    // A zone without a daylight period is always shown as standard time.
                    if (dp == null)
                    {
                        lblPeriodName.Text = "Standard Time";
                        lblDayLightSavingTime.Text = "False";
                    }
                    else
                    {
                        // The check uses the current universal time, so the period shown reflects
                        // the moment of assignment.
                        if (tz.IsDaylightSavingTime(TimeBase.UtcNow, true))
                        {
                            lblPeriodName.Text = dp.Name;
                            lblDayLightSavingTime.Text = "True";
                            // The daylight delta is added only while daylight saving is active.
                            offs += dp.Delta;

                        }
                        else
                        {
                            lblPeriodName.Text = "Standard Time";
                            lblDayLightSavingTime.Text = "False";
                        }
                    }
                    double utcOffsX = Utils01.UtcOffsetToDouble (offs);
                    // The format 00.0 pads to two integer digits and one decimal, e.g. 2.5 shows
                    // as 02.5.
                    lblUtcOffsetX.Text = utcOffsX.ToString("00.0");
                    // A zero TimeSpan means no correction; a nonzero value is shown with two
                    // decimals, e.g. 0.25 becomes 00.25.
                    if (locationData.TimeCorrectionOffset != new TimeSpan (0))
                    {
                        lblCorrection.Visible = true;
                        lblCorrectionLable.Visible = true;
                        lblCorrectionHours.Visible = true;
                        double dblVal = Utils01.UtcOffsetToDouble(locationData.TimeCorrectionOffset);
                        lblCorrection.Text = dblVal.ToString("00.00");
                    }
                    else
                    {
                        lblCorrection.Visible = false;
                        lblCorrectionLable.Visible = false;
                        lblCorrectionHours.Visible = false;
                    }
                }
                else
                {
                    // A null assignment blanks the text labels.
                    lblOfficialTimeZoneName.Text = "";
                    lblPeriodName.Text = "";
                    lblDayLightSavingTime.Text = "";
                    lblUtcOffsetX.Text = "";
                    lblCorrection.Text = "";
                }
            }
        }
    }
}
