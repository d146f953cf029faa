using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.TZones;
using PrilaZo.ListClock;

namespace PrilaZo.CombinedClocks
{
	/// <summary>
	/// The list of the time calculator. Its clocks don't run: unlike ListCombinedClock it never
	/// starts the clock timer, so they keep the time they were given. The user sets a date and a
	/// time for the place of the selected clock, and every clock shows that same moment at its own
	/// place.
	/// </summary>
	public class TimeCalculatorCtrl : ListCombinedClockBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelSetTime;
		private System.Windows.Forms.Label lblPlace;
		private System.Windows.Forms.DateTimePicker dtpTime;

		private ISingleClock selectedClock = null;
		private bool inShowTime = false;

		public TimeCalculatorCtrl()
		{
			InitializeComponent();
			listClockCtrl01.evSelectedClockChanged += new ListClockCtrl.DelSelectedClockChanged(listClockCtrl01_evSelectedClockChanged);
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelSetTime = new System.Windows.Forms.Panel();
			this.lblPlace = new System.Windows.Forms.Label();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.panelSetTime.SuspendLayout();
			this.SuspendLayout();
			//
			// panelSetTime
			//
			this.panelSetTime.Controls.Add(this.dtpTime);
			this.panelSetTime.Controls.Add(this.lblPlace);
			this.panelSetTime.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSetTime.Location = new System.Drawing.Point(0, 392);
			this.panelSetTime.Name = "panelSetTime";
			this.panelSetTime.Size = new System.Drawing.Size(464, 32);
			this.panelSetTime.TabIndex = 1;
			//
			// lblPlace
			//
			this.lblPlace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPlace.Location = new System.Drawing.Point(4, 8);
			this.lblPlace.Name = "lblPlace";
			this.lblPlace.Size = new System.Drawing.Size(248, 18);
			this.lblPlace.TabIndex = 0;
			this.lblPlace.Text = "Time at";
			this.lblPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// dtpTime
			//
			this.dtpTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpTime.CustomFormat = "ddd dd.MM.yyyy  HH:mm";
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTime.Location = new System.Drawing.Point(256, 5);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.Size = new System.Drawing.Size(204, 22);
			this.dtpTime.TabIndex = 1;
			this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
			//
			// TimeCalculatorCtrl
			//
			this.Controls.Add(this.panelSetTime);
			this.Name = "TimeCalculatorCtrl";
			this.Size = new System.Drawing.Size(464, 424);
			this.panelSetTime.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Selects the clock of that name in the list; its place is the one the time is set for. An
		/// unknown name or null leaves the selection as it is.
		/// </summary>
		public void SelectClock(string clockName)
		{
			int ind = 0;
			foreach (ISingleClock sc in scManager)
			{
				if (sc.ScProp.ClockName == clockName)
				{
					listClockCtrl01.SelectRow(ind);
					selectedClock = sc;
					ShowSelectedTime();
					return;
				}
				ind++;
			}
		}

		private void listClockCtrl01_evSelectedClockChanged(ISingleClock sc)
		{
			selectedClock = sc;
			ShowSelectedTime();
		}

		/// <summary>
		/// Shows the place of the selected clock and its time, without setting the clocks again.
		/// </summary>
		private void ShowSelectedTime()
		{
			if (selectedClock == null)
				return;
			inShowTime = true;
			lblPlace.Text = "Time at " + selectedClock.City + " :";
			dtpTime.Value = selectedClock.WorldTime.Time;
			inShowTime = false;
		}

		/// <summary>
		/// The value is the time at the selected clock's place. Its UTC time goes to every clock with
		/// an explicit tick, which also lets each clock recheck daylight saving time.
		/// </summary>
		private void dtpTime_ValueChanged(object sender, EventArgs e)
		{
			if (inShowTime || selectedClock == null)
				return;
			DateTime dtUtc = selectedClock.LocationData.ToUtc(dtpTime.Value);
			scManager.TickClocks(dtUtc, TickType.all);
		}

	}
}
