using System;
using System.Threading;
using System.Windows.Forms;

namespace PrilaZo.Sound01.ThreadBased
{
	/// <summary>
	/// Runs ThreadAction repeatedly on a background thread, one run per unit of currentCount, and
	/// reports ready on the control's UI thread.
	/// </summary>
	internal abstract class ThreadBasedBase
	{
		private Control ctrl;
		private AutoResetEvent resetEvent;
		protected SoundDescriptor soundDescriptor;
		private bool opened;
		protected abstract void ThreadAction();

		public ThreadBasedBase(Control ctrl, SoundDescriptor soundDescriptor)
		{
			this.ctrl = ctrl;
			this.soundDescriptor = soundDescriptor;

			resetEvent = new AutoResetEvent(false);
		}

		public void Open()
		{
			// Each Open starts a new thread with its own event and sets threadRunning to 1; Close
			// drops it to 0 and wakes the thread, so its loop ends.
			resetEvent = new AutoResetEvent(false);
			thread = new Thread(new ParameterizedThreadStart(ThreadFunc));
			thread.IsBackground = true;
			thread.Priority = ThreadPriority.BelowNormal;
			threadRunning = 1;
			thread.Start(resetEvent);
			opened = true;
		}

		public void Close()
		{
			Interlocked.Decrement(ref threadRunning);
			resetEvent.Set();
			opened = false;
		}

		protected int currentCount = 1;

		protected void Action()
		{
			if(currentCount <= 0)
				RaiseEventReady();
			else
			{
				isInAction = true;
				resetEvent.Set();
			}
		}

		protected int threadRunning = 1;
		Thread thread = null;

		private void ThreadFunc(object threadEvent)
		{
			// The compare value -1 never matches, so this only reads threadRunning atomically. A
			// thread whose event was replaced by a later Open has been closed and ends too.
			while(threadEvent == resetEvent && (1 == Interlocked.CompareExchange(ref threadRunning, 0, -1)))
			{
				((AutoResetEvent)threadEvent).WaitOne();
				// Rechecked after waking so a Close during the wait skips the action.
				if(threadEvent == resetEvent && 1 == Interlocked.CompareExchange(ref threadRunning, 0, -1))
				{
					ThreadAction();
					SingleActionReady();
				}
			}
		}

		/// <summary>
		/// Counts down one run; at zero or below reports ready through Invoke, otherwise signals
		/// the thread for another run.
		/// </summary>
		protected void SingleActionReady()
		{
			Interlocked.Decrement(ref currentCount);
			if(Interlocked.CompareExchange(ref currentCount, 0, -1) <= 0)
				InvokeEventReady();
			else
				resetEvent.Set();
		}

		private bool isInAction = false;
		/// <summary>
		/// Returns true only while runs are pending; zeroing the count ends the cycle after the
		/// current run.
		/// </summary>
		public bool Stop()
		{
			if(isInAction)
			{
				Interlocked.Exchange(ref currentCount, 0);
				return true;
			}
			else
				return false;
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

		private void InvokeEventReady()
		{
			// Invoke blocks the worker until the UI thread has handled the event, so handlers run
			// on the control's thread.
			ctrl.Invoke(new MethodInvoker(RaiseEventReady));
		}

		public event EventHandler evReady;
		private void RaiseEventReady()
		{
			isInAction = false;
			if(evReady != null)
				evReady(this, EventArgs.Empty);
		}
	}
}
