/*
 * Sounds BeepCount simple beeps on the base worker thread. Each beep is a 400 Hz tone lasting 220
 * ms from the Kernel32 Beep call, followed by a 600 ms wait.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace PrilaZo.Sound01.ThreadBased
{
	internal class BeepMain : ThreadBasedBase
	{
		public BeepMain(Control ctrl, SoundDescriptor soundDescriptor)
			:base(ctrl, soundDescriptor)
		{}

		public void Beep()
		{
			currentCount = soundDescriptor.BeepCount;
			Action();
		}

		protected override void ThreadAction()
		{
			Beep(400, 220);
			// Outside the NT platform, the wait is 400 ms longer.
			if(Environment.OSVersion.Platform != PlatformID.Win32NT)
				Thread.Sleep(400);
			Thread.Sleep(600);
		}
		
		[DllImport("Kernel32.dll", EntryPoint = "Beep", SetLastError = true)]
		private static extern bool Beep(uint frequency, uint duration );
	}
}
