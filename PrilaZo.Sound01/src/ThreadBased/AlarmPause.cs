/*
 * Pauses on the base worker thread for SingleAlarmPauseTime steps of 1000 ms each; zero or less
 * raises evReady at once.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PrilaZo.Sound01.ThreadBased
{
	internal class AlarmPause : ThreadBasedBase
	{
		public AlarmPause(Control ctrl, SoundDescriptor soundDescriptor)
			:base(ctrl, soundDescriptor)
		{}

		public void DoPause()
		{
			currentCount = soundDescriptor.SingleAlarmPauseTime;
			pauseStepMs = 1000;
			Action();
		}

		int pauseStepMs = 10;
		protected override void ThreadAction()
		{
			Thread.Sleep(pauseStepMs);
		}
	}
}
