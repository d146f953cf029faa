/*
 * Wraps the speech interop object. Open initialises it with the control's window handle, and Speak
 * sends the composed sentence. The host reports the end of speech through EvSpeechReady, which
 * raises evReady. Interop failures are caught: Open and Speak return false, and the setters and
 * Close ignore them.
 */
using System;
using System.Windows.Forms;
using CppSpeechComp01_iop;

namespace PrilaZo.Sound01.Speech
{
	internal class SpeechMain
	{
		public SpeechMain(Control ctrl, 
			SoundDescriptor soundDescriptor, out ISpeechCls speech)
		{
			this.ctrl = ctrl;
			this.soundDescriptor = soundDescriptor;

			this.speech = new CppSpeechComp01_iop.CSpeechClsClass();
			speechComposer = new SpeechComposer(soundDescriptor);
			speech = this.speech;
		}

		internal bool Open()
		{
			try
			{
				speech.Init((int)ctrl.Handle);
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
				speech.ReleaseSpeech();
				opened = false;
			}
			catch
			{}
		}

		/// <summary>
		/// Composing happens outside the try, so only a failure of the speak call turns into false.
		/// </summary>
		internal bool Speak(AlarmDescriptor alarmDescriptor)
		{
			string speakerString = speechComposer.SpeakString(alarmDescriptor);
			try
			{
				speech.Speek(speakerString);
				return true;
			}
			catch
			{
				return false;
			}
		}

		internal void SetRate(int rate)
		{
			try
			{
				speech.SetRate(rate);
			}
			catch
			{}
		}

		internal void SetVolume(uint volume)
		{
			try
			{
				speech.SetVolume(volume);
			}
			catch
			{}
		}

		/// <summary>
		/// Stops speech by releasing and reinitialising the engine. It then raises evReady itself
		/// so the chain goes on; if the engine was not opened, nothing happens.
		/// </summary>
		internal void Stop()
		{
			if(opened)
			{
				Close();
				Open();
				RaiseEventReady();
			}
		}

		public bool Opened
		{
			get{return opened;}
		}

		private Control ctrl;
		private bool opened = false;
		private SoundDescriptor soundDescriptor;
		private ISpeechCls speech;
		private SpeechComposer speechComposer;

		public event EventHandler evReady;
		public void EvSpeechReady()
		{
			RaiseEventReady();
		}
		private void RaiseEventReady()
		{
			if(evReady != null)
				evReady(this, EventArgs.Empty);
		}

		public SoundDescriptor SoundDescriptor
		{
			get{return soundDescriptor;}
			set
			{
				soundDescriptor = value;
				speechComposer.SoundDescriptor = value;
			}
		}

		public bool CheckForSpeech()
		{
			return speech.CheckForSpeech();
		}
	}
}
