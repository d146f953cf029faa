/*
 * Shows the same location time zone details in a compact layout: zone name, current period,
 * daylight flag and offset from universal time. Tooltips take the place of caption labels for the
 * zone name and the period, and there are no correction fields. Its LocationData setter fills the
 * labels the same way, so the correction still enters the displayed offset even though it is not
 * shown on its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PrilaZo.TZones;
using PrilaZo.Uni;

namespace PrilaZo.OptionsComp01.LocationSelection
{
	internal class LocationDataCtrl02 : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblOfficialTimeZoneName;
		private System.Windows.Forms.Label lblPeriodName;
		private System.Windows.Forms.Label lblDayLightSavingTime;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblUtcOffsetX;
		/// <summary>
		/// Created with the components container, so Dispose releases it along with that container.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		public LocationDataCtrl02()
		{
			// Dieser Aufruf ist für den Windows.Forms-Formular-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if( components != null )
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
			this.components = new System.ComponentModel.Container();
			this.lblOfficialTimeZoneName = new System.Windows.Forms.Label();
			this.lblPeriodName = new System.Windows.Forms.Label();
			this.lblDayLightSavingTime = new System.Windows.Forms.Label();
			this.lblUtcOffsetX = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblOfficialTimeZoneName
			// 
			this.lblOfficialTimeZoneName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOfficialTimeZoneName.Location = new System.Drawing.Point(0, 0);
			this.lblOfficialTimeZoneName.Name = "lblOfficialTimeZoneName";
			this.lblOfficialTimeZoneName.Size = new System.Drawing.Size(176, 23);
			this.lblOfficialTimeZoneName.TabIndex = 0;
			this.toolTip1.SetToolTip(this.lblOfficialTimeZoneName, "Timezone");
			// 
			// lblPeriodName
			// 
			this.lblPeriodName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPeriodName.Location = new System.Drawing.Point(0, 24);
			this.lblPeriodName.Name = "lblPeriodName";
			this.lblPeriodName.Size = new System.Drawing.Size(176, 23);
			this.lblPeriodName.TabIndex = 0;
			this.toolTip1.SetToolTip(this.lblPeriodName, "Current Period (Standard / Daylight Saving Time)");
			// 
			// lblDayLightSavingTime
			// 
			this.lblDayLightSavingTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDayLightSavingTime.Location = new System.Drawing.Point(88, 48);
			this.lblDayLightSavingTime.Name = "lblDayLightSavingTime";
			this.lblDayLightSavingTime.Size = new System.Drawing.Size(56, 23);
			this.lblDayLightSavingTime.TabIndex = 0;
			this.toolTip1.SetToolTip(this.lblDayLightSavingTime, "DayLight Saving Time On");
			// 
			// lblUtcOffsetX
			// 
			this.lblUtcOffsetX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblUtcOffsetX.Location = new System.Drawing.Point(88, 72);
			this.lblUtcOffsetX.Name = "lblUtcOffsetX";
			this.lblUtcOffsetX.Size = new System.Drawing.Size(56, 23);
			this.lblUtcOffsetX.TabIndex = 0;
			this.lblUtcOffsetX.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.toolTip1.SetToolTip(this.lblUtcOffsetX, "Difference to Universal Time");
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(144, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 23);
			this.label5.TabIndex = 1;
			this.label5.Text = "Hours";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Daylight Saving:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Diff to UTC";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LocationDataCtrl02
			// 
			this.Controls.Add(this.lblUtcOffsetX);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblDayLightSavingTime);
			this.Controls.Add(this.lblOfficialTimeZoneName);
			this.Controls.Add(this.lblPeriodName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Name = "LocationDataCtrl02";
			this.Size = new System.Drawing.Size(184, 104);
			this.ResumeLayout(false);

        }
		#endregion

		private LocationData locationData;

		/// <summary>
		/// The property is write-only, and the labels reflect the moment of assignment without
		/// later refresh.
		/// </summary>
		public LocationData LocationData
		{
			set
			{
				locationData = value;
				if (locationData != null)
				{
					TZone tz = locationData.TimeZone;
					lblOfficialTimeZoneName.Text = tz.OfficialTZoneName;
					DaylightPeriod dp = tz.DaylightPeriod;
					// Starts from the base offset plus the correction; the daylight delta is added
					// below only while it is active, e.g. a +1 h base, no correction and a +1 h
					// delta give 2 h.
					TimeSpan offs = tz.UtcOffset + locationData.TimeCorrectionOffset;
					if (dp == null)
					{
						lblPeriodName.Text = "Standard Time";
						lblDayLightSavingTime.Text = "False";
					}
					else
					{
						// Evaluated against the current universal time, so the result depends on
						// when the setter runs.
						if (tz.IsDaylightSavingTime(TimeBase.UtcNow, true))
						{
							lblPeriodName.Text = dp.Name;
							lblDayLightSavingTime.Text = "True";
							offs += dp.Delta;

						}
						else
						{
							lblPeriodName.Text = "Standard Time";
							lblDayLightSavingTime.Text = "False";
						}
					}
					// The format 00.0 gives two integer digits and one decimal, e.g. 2 shows as
					// 02.0.
					double utcOffsX = Utils01.UtcOffsetToDouble (offs);
					lblUtcOffsetX.Text = utcOffsX.ToString("00.0");
				}
				else
				{
					// A null assignment blanks every data label.
					lblOfficialTimeZoneName.Text = "";
					lblPeriodName.Text = "";
					lblDayLightSavingTime.Text = "";
					lblUtcOffsetX.Text = "";
				}

			}
		}
	}
}
