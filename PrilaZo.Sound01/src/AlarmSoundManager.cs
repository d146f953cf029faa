/*
 * The host's entry point: InitSound builds the single instance, and alarms are then added, removed
 * and tested through it. In the normal state, alarms pass straight to AlarmSound. When switched
 * off, they are held in a local list and handed back when switched on again. The test methods save
 * the speech, pause and beep settings, change some of them and play a sample alarm. When that
 * alarm's ready event returns, the alarms are cleared and the saved settings restored.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using PrilaZo.Sound01.MCI;
using PrilaZo.Sound01.Speech;
using PrilaZo.Sound01.ThreadBased;
using CppSpeechComp01_iop;

namespace PrilaZo.Sound01
{
	public class AlarmSoundManager
	{
		#region Initialization and Public interface
		private AlarmSoundManager(Control ctrl, 
			SoundDescriptor soundDescriptor,
			out ISpeechCls speech)
		{
			this.ctrl = ctrl;
			this.soundDescriptor = soundDescriptor;

			alarmSound = new AlarmSound(ctrl, soundDescriptor, out speech);
			alarmSound.evReadySingleTest += new EventHandler(alarmSound_evReadySingleTest);
			alarmDescriptors = new ArrayList();
		}

		/// <summary>
		/// Must run before s_alarmSoundManager is read, since it is null until then; a second call
		/// replaces the instance.
		/// </summary>
		public static void InitSound(Control ctrl, 
			SoundDescriptor soundDescriptor,
			out ISpeechCls speech)
		{
			alarmSoundManager = new AlarmSoundManager(ctrl, soundDescriptor, out speech);
		}

		private static AlarmSoundManager alarmSoundManager = null;
		public static AlarmSoundManager s_alarmSoundManager
		{
			get{return alarmSoundManager;}
		}

		public SoundDescriptor SoundDescriptor
		{
			get{return soundDescriptor;}
			set
			{
				soundDescriptor = value;
				alarmSound.SoundDescriptor = value;
			}
		}
		#endregion

		#region MCI and Speech events
		public void EvMciReady()
		{
			alarmSound.EvMciReady();
		}

		public void EvSpeechReady()
		{
			alarmSound.EvSpeechReady();
		}
		#endregion

		#region delegate and event routines
		private void tf_evAddAlarm(AlarmDescriptor[] alarmDescriptors)
		{
			AddAlarms(alarmDescriptors);
		}

		public void AddAlarms(AlarmDescriptor[] alarmDescriptors)
		{
			foreach(AlarmDescriptor alarmDescriptor in alarmDescriptors)
				AddAlarm(alarmDescriptor);
		}

		/// <summary>
		/// Each alarm is passed on alone, so any call to AlarmSound.AddAlarms can start a cycle if
		/// none is running.
		/// </summary>
		public void AddAlarm(AlarmDescriptor alarmDescriptor)
		{
			if(state == State.normal)
			{
				ArrayList ad = new ArrayList();
				ad.Add(alarmDescriptor);
				alarmSound.AddAlarms(ad);
			}
			else
				alarmDescriptors.Add(alarmDescriptor);
		}

		/// <summary>
		/// When off, this removes an equal alarm from the held list; in the normal state,
		/// AlarmSound handles removing and stopping.
		/// </summary>
		public void RemoveAlarm(AlarmDescriptor alarmDescriptor)
		{
			if(state == State.normal)
			{
				alarmSound.RemoveAlarm(alarmDescriptor);
			}
			else
			{
				if(alarmDescriptors.Count == 0)
					return;
				int index = alarmDescriptors.IndexOf(alarmDescriptor);
				if(index == -1)
					return;
				alarmDescriptors.Remove(alarmDescriptor);
			}
		}

		/// <summary>
		/// Switching on clears any direct or test alarms in AlarmSound and moves the held alarms
		/// there. Switching off copies AlarmSound's alarms into the held list, then clears them.
		/// Asking for the current state does nothing.
		/// </summary>
		public void SetAlarmState(bool onOff)
		{
			if(onOff)
			{
				if(state == State.normal)
					return;
				alarmSound.SingleTest = false;
				alarmSound.RemoveAllAlarm();
				alarmSound.AddAlarms(alarmDescriptors);
				alarmDescriptors.Clear();
				state = State.normal;
			}
			else
			{
				if(state == State.off)
					return;
				alarmDescriptors.AddRange(alarmSound.GetAllAlarms());
				alarmSound.RemoveAllAlarm();
				state = State.off;
			}
		}

		/// <summary>
		/// Skips the state check, so test alarms still sound while alarms are switched off.
		/// </summary>
		public void AddAlarmDirect(AlarmDescriptor alarmDescriptor)
		{
			ArrayList ad = new ArrayList();
			ad.Add(alarmDescriptor);
			alarmSound.AddAlarms(ad);
		}

		public void ClearAlarmDirect()
		{
			alarmSound.RemoveAllAlarm();
		}

		private void tf_evRemoveAlarm(AlarmDescriptor alarmDescriptor)
		{
			RemoveAlarm(alarmDescriptor);
		}

		private void tf_evSetAlarmState(bool origOn)
		{
			SetAlarmState(origOn);
		}

		private void tf_evTestAlarm(AlarmDescriptor alarmDescriptor)
		{
			if(alarmDescriptor != null)
				AddAlarmDirect(alarmDescriptor);
			else
				ClearAlarmDirect();
		}

		bool savedUseSpeech;
		int savedPauseTime;
		BeepTypes savedBeepType;

		/// <summary>
		/// Runs when a test alarm finishes: the direct alarms are cleared, and the settings saved
		/// by the test method are written back to the shared SoundDescriptor before listeners are
		/// told.
		/// </summary>
		private void alarmSound_evReadySingleTest(object sender, EventArgs e)
		{
			ClearAlarmDirect();
			soundDescriptor.UseSpeech = savedUseSpeech;
			soundDescriptor.SingleAlarmPauseTime = savedPauseTime;
			soundDescriptor.BeepType = savedBeepType;
			alarmSound.SingleTest = false;
			if(evReadySingleTest != null)
				evReadySingleTest(this, EventArgs.Empty);
		}

		public event EventHandler evReadySingleTest;

		private void tf_evSingleTestAlarm(AlarmDescriptor alarmDescriptor)
		{
			SingleTestAlarm(alarmDescriptor);
		}

		/// <summary>
		/// Saves the settings but changes none, so the given alarm plays once with the current
		/// setup; null does nothing.
		/// </summary>
		public void SingleTestAlarm(AlarmDescriptor alarmDescriptor)
		{
			if(alarmDescriptor != null)
			{
				savedUseSpeech = soundDescriptor.UseSpeech;
				savedPauseTime = soundDescriptor.SingleAlarmPauseTime;
				savedBeepType = soundDescriptor.BeepType;
				alarmSound.SingleTest = true;
				AddAlarmDirect(alarmDescriptor);
			}
		}

		private void tf_evTestBeep(object sender, EventArgs e)
		{
			TestBeep();
		}

		/// <summary>
		/// Turns speech off and sets the pause to 0, so only the beep sounds; the sample alarm uses
		/// clock id -1.
		/// </summary>
		public void TestBeep()
		{
			savedUseSpeech = soundDescriptor.UseSpeech;
			savedPauseTime = soundDescriptor.SingleAlarmPauseTime;
			savedBeepType = soundDescriptor.BeepType;
			soundDescriptor.UseSpeech = false;
			soundDescriptor.SingleAlarmPauseTime = 0;
			alarmSound.SingleTest = true;
			AlarmDescriptor ad = new AlarmDescriptor(-1, 
				new DateTime(1900, 1, 1, 1, 1, 1), 
				false, 
				"", 
				"");
			AddAlarmDirect(ad);
		}

		private void tf_evTestSpeech(object sender, EventArgs e)
		{
			TestSpeech();
		}

		/// <summary>
		/// Sets BeepType to no and the pause to 0, so only the spoken time, location and message
		/// play.
		/// </summary>
		public void TestSpeech()
		{
			savedUseSpeech = soundDescriptor.UseSpeech;
			savedPauseTime = soundDescriptor.SingleAlarmPauseTime;
			savedBeepType = soundDescriptor.BeepType;
			soundDescriptor.BeepType = BeepTypes.no;
			soundDescriptor.SingleAlarmPauseTime = 0;
			alarmSound.SingleTest = true;
			AlarmDescriptor ad = new AlarmDescriptor(-1, 
				new DateTime(1900, 1, 1, 9, 10, 1), 
				false, 
				"New York", 
				"Call Mr. Smith");
			AddAlarmDirect(ad);
		}

		private void tf_evTestAll(object sender, EventArgs e)
		{
			TestAll();
		}

		/// <summary>
		/// Plays the sample alarm once with all current settings, including the pause.
		/// </summary>
		public void TestAll()
		{
			savedUseSpeech = soundDescriptor.UseSpeech;
			savedPauseTime = soundDescriptor.SingleAlarmPauseTime;
			savedBeepType = soundDescriptor.BeepType;
			savedPauseTime = soundDescriptor.SingleAlarmPauseTime;
			alarmSound.SingleTest = true;
			AlarmDescriptor ad = new AlarmDescriptor(-1, 
				new DateTime(1900, 1, 1, 9, 10, 1), 
				false, 
				"New York", 
				"Call Mr. Smith");
			AddAlarmDirect(ad);
		}

		private void tf_evCycleTest(bool onOff)
		{
			CycleTest(onOff);
		}

		/// <summary>
		/// Leaves SingleTest as it is. Unless a test is running, the sample alarm repeats until
		/// CycleTest(false) clears it.
		/// </summary>
		public void CycleTest(bool onOff)
		{
			if(onOff)
			{
				AlarmDescriptor ad = new AlarmDescriptor(-1,
					new DateTime(1900, 1, 1, 9, 10, 1), 
					false, 
					"New York", 
					"Call Mr. Smith");
				AddAlarmDirect(ad);
			}
			else
				ClearAlarmDirect();
		}
		#endregion

		public bool CheckForSpeech()
		{
			return alarmSound.CheckForSpeech();
		}

		private enum State{normal, off};
		private Control ctrl;
		private AlarmSound alarmSound;
		private SoundDescriptor soundDescriptor; //current sound descriptor
		ArrayList alarmDescriptors;
		/// <summary>
		/// Starts as normal, so alarms go straight to AlarmSound until SetAlarmState(false) is
		/// called.
		/// </summary>
		State state = State.normal;
	}
}
