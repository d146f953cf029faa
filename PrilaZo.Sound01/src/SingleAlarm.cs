/*
 * Plays one alarm as a chain of steps: a beep from the file or a simple beep, then speech, then
 * the pause, and finally evReady. Each step is started by the previous step's ready event. A step
 * that is disabled or fails to start is skipped. Once the alarm is flagged Stopped, speech and the
 * pause are skipped so the chain ends early.
 */
using System;
using System.Windows.Forms;
using PrilaZo.Sound01.MCI;
using PrilaZo.Sound01.Speech;
using PrilaZo.Sound01.ThreadBased;

namespace PrilaZo.Sound01
{
	internal class SingleAlarm
	{
		#region initialization code
		internal SingleAlarm(SoundDescriptor soundDescriptor,
			BeepMain beepMain, 
			MCIMain mciMain, 
			SpeechMain speechMain,
			AlarmPause singleAlarmPause)
		{
			this.soundDescriptor = soundDescriptor;
			this.beepMain = beepMain;
			beepMain.evReady += new EventHandler(beepMain_evReady);
			this.mciMain = mciMain;
			this.mciMain.evReady += new EventHandler(mciMain_evReady);
			this.speechMain = speechMain;
			this.speechMain.evReady += new EventHandler(speechMain_evReady);
			this.singleAlarmPause = singleAlarmPause;
			this.singleAlarmPause.evReady += new EventHandler(singleAlarmPause_evReady);
		}
		#endregion

		#region do alarm actions
		/// <summary>
		/// Beeps only when BeepCount is positive and a beep type is set. A failed MCI start falls
		/// through to speech, while the simple beep always reports through its ready event.
		/// </summary>
		internal void DoAlarm(AlarmDescriptor alarmDescriptor)
		{
			this.alarmDescriptor = alarmDescriptor;
			if(soundDescriptor.BeepCount > 0
				&& soundDescriptor.BeepType != BeepTypes.no)
			{
				if(soundDescriptor.BeepType == BeepTypes.file)
				{
					if(!mciMain.Beep())
						DoSpeechOrPause();
				}
				else
				{
					beepMain.Beep();
				}
			}
			else
				DoSpeechOrPause();
		}

		private void DoSpeechOrPause()
		{
			// A stopped alarm skips speech and, in DoPauseUnlessStopped, the pause too, ending the
			// chain at once.
			if(soundDescriptor.UseSpeech
				&& !alarmDescriptor.Stopped)
				DoSpeech();
			else
				DoPauseUnlessStopped();
		}

		public void EvMciReady()
		{
			mciMain.EvMciReady();
		}

		public void EvSpeechReady()
		{
			speechMain.EvSpeechReady();
		}

		private void mciMain_evReady(object sender, EventArgs e)
		{
			if(soundDescriptor.UseSpeech
				&& !alarmDescriptor.Stopped)
				DoSpeech();
			else
				DoPauseUnlessStopped();
		}

		private void beepMain_evReady(object sender, EventArgs e)
		{
			if(soundDescriptor.UseSpeech
				&& !alarmDescriptor.Stopped)
				DoSpeech();
			else
				DoPauseUnlessStopped();
		}

		/// <summary>
		/// If the speech call fails, the chain moves on to the pause, so evReady still comes.
		/// </summary>
		private void DoSpeech()
		{
			if(!speechMain.Speak(alarmDescriptor))
				DoPauseUnlessStopped();
		}

		public SoundDescriptor SoundDescriptor
		{
			get{return soundDescriptor;}
			set
			{
				soundDescriptor = value;
			}
		}

		private SoundDescriptor soundDescriptor;
		private BeepMain beepMain;
		private MCIMain mciMain;
		private SpeechMain speechMain;
		private AlarmPause singleAlarmPause;
		private AlarmDescriptor alarmDescriptor;

		public event EventHandler evReady;
		private void RaiseEventReady()
		{
			if(evReady != null)
				evReady(this, EventArgs.Empty);
		}
		#endregion

		/// <summary>
		/// The end of speech, whether from the host's notice or from SpeechMain.Stop, leads on to
		/// the pause.
		/// </summary>
		private void speechMain_evReady(object sender, EventArgs e)
		{
			DoPauseUnlessStopped();
		}

		private void singleAlarmPause_evReady(object sender, EventArgs e)
		{
			RaiseEventReady();
		}

		/// <summary>
		/// This is the last step: the pause's ready event raises evReady, which AlarmSound uses to
		/// play the next alarm.
		/// </summary>
		private void DoPauseUnlessStopped()
		{
			if(!alarmDescriptor.Stopped)
				singleAlarmPause.DoPause();
			else
				RaiseEventReady();
		}
		}
	}
