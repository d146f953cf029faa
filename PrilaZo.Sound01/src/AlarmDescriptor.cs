/*
 * Holds one alarm's clock id, time, clock mode, location and message, plus a Stopped flag that can
 * be changed. The sound chain checks that flag to cut an alarm short. Equality uses time, clock id
 * and message, so IndexOf and Remove on an ArrayList can find a matching alarm.
 */
using System;

namespace PrilaZo.Sound01
{
	public class AlarmDescriptor
	{
		private DateTime alarmTime;
		private bool clock24;
		private string locationName;
		private string message;
		private int clockIdent;
		private bool stopped = false;

		public AlarmDescriptor(
			int clockIdent, 
			DateTime alarmTime,
			bool clock24,
			string locationName,
			string message)
		{
			this.clockIdent = clockIdent;
			this.alarmTime = alarmTime;
			this.clock24 = clock24;
			this.locationName = locationName;
			this.message = message;
		}

		public int ClockIdent
		{
			get{return clockIdent;}
		}

		public DateTime AlarmTime
		{
			get{return alarmTime;}
		}

		public bool Clock24
		{
			get{return clock24;}
		}

		public string LocationName
		{
			get{return locationName;}
		}

		public string Message
		{
			get{return message;}
		}

		public bool Stopped
		{
			get{return stopped;}
			set{stopped = value;}
		}

		/// <summary>
		/// Compares time, clock id and message. A null message on the other alarm is read as empty.
		/// Location, clock mode and Stopped are ignored.
		/// </summary>
		public override bool Equals(object obj) 
		{
			AlarmDescriptor temp = (AlarmDescriptor)obj;
			string message = "";
			if(temp.Message != null)
				message = temp.Message;

			return temp.alarmTime.Equals(this.alarmTime)
				&& temp.clockIdent.Equals(this.clockIdent)
				&& message.Equals(this.message);
		}

		/// <summary>
		/// Hashes only the time and clock id, which Equals also compares, so equal alarms hash
		/// alike.
		/// </summary>
		public override int GetHashCode() 
		{
			return alarmTime.GetHashCode() ^ clockIdent.GetHashCode();
		}

		public override string ToString() 
		{
			return clockIdent.ToString();
		}
	}
}
