using System;

namespace PrilaZo.Sound01.Speech
{
	/// <summary>
	/// Turns a clock time into spoken English on a 12-hour face.
	/// </summary>
	internal class TimeComposer
	{
		public TimeComposer()
		{}

		/// <summary>
		/// Advances the hour for "to" phrases, wrapping 12 to 1 (23 to 0 on the 24-hour clock).
		/// </summary>
		private int HourAddOne(int hour, bool clock24)
		{
			if(clock24)
				return (hour + 1) % 24;
			if(hour < 12)
				return hour + 1;
			return 1;
		}

		public string GetTimeString(DateTime time, 
			bool speakAm, 
			bool speakPm, 
			bool itsOn, 
			bool clock24)
		{
			int hours = time.Hour;
			int minutes = time.Minute;
			// "to" phrases name the next hour, so am/pm goes with that hour: 11:40 is "20 to 12 pm".
			bool am = (minutes > 30 ? (hours + 1) % 24 : hours) < 12;
			// Maps 0..23 to 1..12 unless the 24-hour clock is spoken: 0 becomes 12 am, 13 becomes
			// 1 pm, 12 stays 12 pm.
			if(!clock24 && hours > 11)
				hours -= 12;
			if(!clock24 && hours == 0)
				hours = 12;

			string amPmString = "";
			string itsString = "";

			// Am or pm is added only on the 12-hour clock and when enabled for that half of the day.
			if(!clock24 && (am && speakAm || !am && speakPm))
				amPmString = MakeAmPm(am);

			if(itsOn)
				itsString = "It's ";

			if(minutes == 0)
			{
				return itsString + 
					hours.ToString() + 
					" o'clock" +
					amPmString;
			}
			if(minutes < 15)
			{
				return itsString + 
					minutes.ToString() +
					" past " + 
					hours.ToString() +
					amPmString;
			}
			else if(minutes == 15)
			{
				return itsString + 
					"quarter past " + 
					hours.ToString() +
					amPmString;
			}
			else if(minutes < 30)
			{
				return itsString + 
					minutes.ToString() +
					" past " +
					hours.ToString() +
					amPmString;
			}
			else if(minutes == 30)
			{
				return itsString + 
					"half past " + 
					hours.ToString() +
					amPmString;
			}
			else if(minutes < 45)
			{
				// From 31 minutes on, counts down to the next hour: 9:40 gives "20 to 10".
				return itsString +
					(60-minutes).ToString() + 
					" to " + 
					HourAddOne(hours, clock24) + 
					amPmString;
			}
			else if(minutes == 45)
			{
				return itsString +
					"a quarter to " +
					HourAddOne(hours, clock24) + 
					amPmString;
			}
			return itsString +
				(60-minutes).ToString() + 
				" to " + 
				HourAddOne(hours, clock24) + 
				amPmString;
		}

		private string MakeAmPm(bool am)
		{
			if(am)
				return " am";
			return " pm";
		}
	}
}
