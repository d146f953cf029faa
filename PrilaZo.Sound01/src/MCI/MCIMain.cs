/*
 * Plays the beep sound file through the MCI interop object, repeating it BeepCount times. Play is
 * given the control's window handle. The host must pass each end-of-playback notice in through
 * EvMciReady, which counts down and either plays again or raises evReady.
 */
using System;
using System.Windows.Forms;
using CppSpeechComp01_iop;

namespace PrilaZo.Sound01.MCI
{
	internal class MCIMain
	{
		private Control ctrl;
		private SoundDescriptor soundDescriptor;
		private IMCICls mci;
		private int currentBeepCount;

		private bool isInPlay = false;
		private bool opened = false;

		public MCIMain(Control ctrl, SoundDescriptor soundDescriptor)
		{
			this.ctrl = ctrl;
			this.soundDescriptor = soundDescriptor;
			mci = new CppSpeechComp01_iop.CMCIClsClass();
		}

		/// <summary>
		/// Returns false instead of throwing when the file cannot be opened.
		/// </summary>
		internal bool Open()
		{
			try
			{
				mci.Open(soundDescriptor.BeepFileName);
				opened = true;
				return true;
			}
			catch
			{
				return false;
			}
		}

		internal void Close()
		{
			try
			{
				mci.Close();
				opened = false;
			}
			catch
			{}
		}

		/// <summary>
		/// A count of zero or less raises evReady at once and reports success; false means Play
		/// threw.
		/// </summary>
		internal bool Beep()
		{
			currentBeepCount = soundDescriptor.BeepCount;
			if(currentBeepCount <= 0)
			{
				RaiseEventReady();
				return true;
			}
			try
			{
				isInPlay = true;
				mci.Play((int)ctrl.Handle);
				return true;
			}
			catch
			{
				isInPlay = false;
				return false;
			}
		}

		/// <summary>
		/// Setting the count to zero lets the current playback finish, after which EvMciReady ends
		/// the repeats.
		/// </summary>
		public bool Stop()
		{
			if(isInPlay)
			{
				currentBeepCount = 0;
				return true;
			}
			else
				return false;
		}

		public void EvMciReady()
		{
			isInPlay = false;
			currentBeepCount --;
			if(currentBeepCount <= 0)
				RaiseEventReady();
			else
			{
				isInPlay = true;
				mci.Play((int)ctrl.Handle);
			}
		}

		public bool Opened
		{
			get{return opened;}
		}

		public SoundDescriptor SoundDescriptor
		{
			get{return soundDescriptor;}
			set{soundDescriptor = value;}
		}

		public event EventHandler evReady;
		private void RaiseEventReady()
		{
			if(evReady != null)
				evReady(this, EventArgs.Empty);
		}
	}
}
