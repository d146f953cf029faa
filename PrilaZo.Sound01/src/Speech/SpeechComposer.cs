/*
 * Builds the sentence spoken for an alarm from its time, location and message. Each part is
 * included only when its SoundDescriptor flag is set, and each ends with a full stop and a space.
 */
namespace PrilaZo.Sound01.Speech
{
	internal class SpeechComposer
	{
		private SoundDescriptor soundDescriptor;
		private TimeComposer timeComposer;

		public SpeechComposer(SoundDescriptor soundDescriptor)
		{
			this.soundDescriptor = soundDescriptor;
			timeComposer = new TimeComposer();
		}

		public string SpeakString(AlarmDescriptor alarmDesriptor)
		{
			string timeString = "";
			string locString = "";
			string messageString = "";

			if(soundDescriptor.SpeakTime)
				timeString = 
					timeComposer.GetTimeString(alarmDesriptor.AlarmTime, 
					soundDescriptor.SpeakAm, 
					soundDescriptor.SpeakPm, 
					soundDescriptor.SpeakIts, 
					alarmDesriptor.Clock24) + ". ";
			if(soundDescriptor.SpeakLocation)
				locString = alarmDesriptor.LocationName + ". ";
			if(soundDescriptor.SpeakMessage)
				messageString = alarmDesriptor.Message + ". ";

			string speechString = "";
			// Only these four orders are handled; any other value leaves the string empty. For
			// 9:10 on the 12-hour clock, with "It's" and am/pm off and all parts on,
			// timeLocationMessage gives "10 past 9. New York. Call Mr. Smith. "
			if(soundDescriptor.SpeechOrder == SpeechOrders.locationTimeMessage)
				speechString = locString + timeString + messageString;
			else if(soundDescriptor.SpeechOrder == SpeechOrders.timeLocationMessage)
				speechString = timeString + locString + messageString;
			else if(soundDescriptor.SpeechOrder == SpeechOrders.messageLocationTime)
				speechString = messageString + locString + timeString;
			else if(soundDescriptor.SpeechOrder == SpeechOrders.messageTimeLocation)
				speechString = messageString + timeString + locString;

			return speechString;
		}

		public SoundDescriptor SoundDescriptor
		{
			get{return soundDescriptor;}
			set{soundDescriptor = value;}
		}
	}
}
