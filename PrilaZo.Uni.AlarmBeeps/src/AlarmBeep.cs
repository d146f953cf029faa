using System;
using System.Windows.Forms;

namespace PrilaZo.Uni.AlarmBeeps
{
	/// <summary>
	/// Blinks the alarm indicator (the tray icon) while alarms ring. Each clock calls StartBeep when
	/// its first alarm starts and StopBeep when its last alarm stops, and several clocks can ring at
	/// once, so the calls are counted: the blinking starts with the first StartBeep and ends with
	/// the last StopBeep, which leaves the indicator off.
	/// </summary>
	public class AlarmBeep
	{
		public delegate void DelAlarmBlink(bool on);

		/// <summary>Raised with true and false in turn while blinking; false once more at the end.</summary>
		public static event DelAlarmBlink evAlarmBlink;

		public static AlarmBeep alarmBeep = new AlarmBeep();

		private const int blinkInterval = 500;	// ms

		private Timer blinkTimer;
		private int countStarted = 0;
		private bool blinkOn = false;

		private AlarmBeep()
		{
			blinkTimer = new Timer();
			blinkTimer.Interval = blinkInterval;
			blinkTimer.Tick += new EventHandler(blinkTimer_Tick);
		}

		public void StartBeep()
		{
			countStarted++;
			if (countStarted == 1)
			{
				SetBlink(true);
				blinkTimer.Start();
			}
		}

		public void StopBeep()
		{
			if (countStarted <= 0) return;

			countStarted--;
			if (countStarted == 0)
			{
				blinkTimer.Stop();
				SetBlink(false);
			}
		}

		private void blinkTimer_Tick(object sender, EventArgs e)
		{
			SetBlink(!blinkOn);
		}

		private void SetBlink(bool on)
		{
			blinkOn = on;
			if (evAlarmBlink != null)
				evAlarmBlink(on);
		}
	}
}
