/*
 * Keeps the list of pending alarms and plays them in turn, round robin, each through SingleAlarm's
 * beep, speech and pause chain. AddAlarms opens the MCI, speech, beep and pause parts when a cycle
 * starts, and DoAllAlarms closes them when the list empties. SingleAlarm's ready event moves the
 * cycle to the next alarm. alarmOn marks a running cycle, and currentAlarmIndex names the alarm
 * being played.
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
	internal class AlarmSound
	{
		#region initialization code
		internal AlarmSound(Control ctrl, 
			SoundDescriptor soundDescriptor, 
			out ISpeechCls speech)
		{
			this.ctrl = ctrl;
			this.soundDescriptor = soundDescriptor;
			
				beepMain = new BeepMain(ctrl, soundDescriptor);
			mciMain = new MCIMain(ctrl, soundDescriptor);
			speechMain = new SpeechMain(ctrl, soundDescriptor, out speech);
			singleAlarmPause = new AlarmPause(ctrl, soundDescriptor);
			alarmDescriptors = new ArrayList();

			singleAlarm = new SingleAlarm(soundDescriptor,
				beepMain,
				mciMain,
				speechMain,
				singleAlarmPause);
			singleAlarm.evReady += new EventHandler(singleAlarm_evReady);
		}
		#endregion

		#region MCI and speech events
		internal void EvMciReady()
		{
			singleAlarm.EvMciReady();
		}

		internal void EvSpeechReady()
		{
			singleAlarm.EvSpeechReady();
		}
		#endregion

		#region add & remove alarm actions
		/// <summary>
		/// New alarms are marked not stopped and appended. A cycle starts only if none is running,
		/// sound is on, and speech or a beep type is enabled. If MCI fails to open, beeping is
		/// switched off; if speech fails to open, speech is switched off. Both changes are written
		/// into the shared SoundDescriptor, and the method gives up if neither remains.
		/// </summary>
		internal void AddAlarms(ArrayList alarmDescriptors)
		{
			foreach(AlarmDescriptor alarmDescriptor in alarmDescriptors)
				alarmDescriptor.Stopped = false;
			this.alarmDescriptors.AddRange(alarmDescriptors);
			if(alarmOn
				|| !soundDescriptor.SoundOn
				|| (!soundDescriptor.UseSpeech && soundDescriptor.BeepType == BeepTypes.no))
				return;
			if(!mciMain.Open()
				&& soundDescriptor.BeepType != BeepTypes.no)
			{  // Cannot open MCI beep file
				soundDescriptor.BeepType = BeepTypes.no;
				if(!soundDescriptor.UseSpeech)
					return;
			}
			if(speechMain.Open())
			{
				speechMain.SetRate(soundDescriptor.SpeechRate);
				speechMain.SetVolume((uint)soundDescriptor.SpeechVolume);
			}
			else if(soundDescriptor.UseSpeech)
			{// Cannot open speech
				soundDescriptor.UseSpeech = false;
				if(soundDescriptor.BeepType == BeepTypes.no)
					return;
			}
			beepMain.Open();
			singleAlarmPause.Open();
			alarmOn = true;
			// Starting at -1 makes the first increment in DoAllAlarms pick index 0.
			currentAlarmIndex = -1;
			DoAllAlarms();
		}

		/// <summary>
		/// Removes an alarm equal to the given one. Playback stops only when the list becomes empty
		/// or the removed index is the one playing, and it is the stored instance that gets flagged
		/// Stopped.
		/// </summary>
		internal void RemoveAlarm(AlarmDescriptor alarmDescriptor)
		{
			if(alarmDescriptors.Count == 0)
				return;
			int index = alarmDescriptors.IndexOf(alarmDescriptor);
			if(index == -1)
				return;
			AlarmDescriptor adOrig = (AlarmDescriptor)alarmDescriptors[index];
			alarmDescriptors.Remove(alarmDescriptor);
			if(alarmDescriptors.Count == 0 || index == currentAlarmIndex)
				StopAlarm(adOrig);
		}

		/// <summary>
		/// Flags the playing alarm as stopped if its index is inside the list, then clears the list
		/// and stops playback. The next ready event then finds the list empty and closes
		/// everything.
		/// </summary>
		internal void RemoveAllAlarm()
		{
			if(alarmDescriptors.Count == 0)
				return;
			AlarmDescriptor adOrig = null;
			if(currentAlarmIndex < alarmDescriptors.Count)
				adOrig = (AlarmDescriptor)alarmDescriptors[currentAlarmIndex];
			alarmDescriptors.Clear();
			StopAlarm(adOrig);
		}

		/// <summary>
		/// Returns a shallow copy, so callers can clear this list and still keep the alarms.
		/// </summary>
		internal ArrayList GetAllAlarms()
		{
			ArrayList alarmDescriptors = new ArrayList();
			foreach(object alarmDescriptor in this.alarmDescriptors)
				alarmDescriptors.Add(alarmDescriptor);
			return alarmDescriptors;
		}

		#endregion

		#region do all alarms actions
		/// <summary>
		/// Runs at start and after each alarm finishes. An empty list ends the cycle and closes
		/// each opened part; otherwise the index advances, wrapping to 0. With alarms A and B and
		/// the index at 1, the next call plays A.
		/// </summary>
		private void DoAllAlarms()
		{
			if(alarmDescriptors.Count == 0)
			{
				alarmOn = false;
				if(mciMain.Opened)
					mciMain.Close();
				if(beepMain.Opened)
					beepMain.Close();
				if(speechMain.Opened)
					speechMain.Close();
				if(singleAlarmPause.Opened)
					singleAlarmPause.Close();
			}
			else
			{
				currentAlarmIndex ++;
				if(currentAlarmIndex >= alarmDescriptors.Count)
					currentAlarmIndex = 0;
				singleAlarm.DoAlarm((AlarmDescriptor)alarmDescriptors[currentAlarmIndex]);
			}
		}
		#endregion

		#region stop alarm actions
		private bool StopBeep()
		{
			if(soundDescriptor.BeepType == BeepTypes.simple)
				return beepMain.Stop();
			else if(soundDescriptor.BeepType == BeepTypes.file)
				return mciMain.Stop();
			else
				return false;
		}

		private void StopAlarm(AlarmDescriptor adOrig)
		{
			if(adOrig != null)
				adOrig.Stopped = true;
			// Tries the pause first, then the running beep. Speech is stopped only when neither of
			// those was active.
			if(!singleAlarmPause.Stop() && !StopBeep() && soundDescriptor.UseSpeech)
				speechMain.Stop();
		}
		#endregion

		#region delegate definitions and routines
		/// <summary>
		/// In test mode the test listener is told first. If that listener clears the alarms, the
		/// DoAllAlarms call then ends the cycle.
		/// </summary>
		private void singleAlarm_evReady(object sender, EventArgs e)
		{
			if(singleTest)
				if(evReadySingleTest != null)
					evReadySingleTest(this, EventArgs.Empty);
			DoAllAlarms();
		}

		public SoundDescriptor SoundDescriptor
		{
			get{return soundDescriptor;}
			set
			{
				soundDescriptor = value;
				beepMain.SoundDescriptor = value;
				mciMain.SoundDescriptor = value;
				speechMain.SoundDescriptor = value;
				singleAlarmPause.SoundDescriptor = value;
				singleAlarm.SoundDescriptor = value;
			}
		}

		internal bool SingleTest
		{
			get{return singleTest;}
			set{singleTest = value;}
		}

		public event EventHandler evReadySingleTest;

		#endregion

		#region private variables
		private Control ctrl;
		private SingleAlarm singleAlarm;
		private bool alarmOn = false;
		private bool singleTest = false;
		private int currentAlarmIndex = 0;
		private SoundDescriptor soundDescriptor; //current sound descriptor
		ArrayList alarmDescriptors;
		private SpeechMain speechMain;
		#endregion

		#region MCI
		private BeepMain beepMain;
		private MCIMain mciMain;
		#endregion

		private AlarmPause singleAlarmPause;

		public bool CheckForSpeech()
		{
			return speechMain.CheckForSpeech();
		}
	}
}
