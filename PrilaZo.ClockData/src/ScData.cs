/*
 * Holds one clock's settings as a serializable record: a name, a location, an own location name, a
 * timer and three display flags, all starting null or false. Properties read and write their
 * fields directly, with no checks, so null and any flag value are accepted.
 */
using System;

using PrilaZo.TZones;
using PrilaZo.ScTimerComp01;

namespace PrilaZo.ClockData
{
	[Serializable]
	public class ScData
	{
		/// <summary>
		/// Formatters store these private fields by name, so renaming or retyping one changes the
		/// saved form.
		/// </summary>
		private string clockName = null;
		private LocationData locationData = null;
		private string ownLocationName = null;
		private ScTimer scTimer = null;
		private bool clock24 = false;
		private bool showSecondsDigi = false;
		private bool showSecondsAna = false;
		
		//---------------------------
		
		public ScData()
		{
		}

		//---------------------------
		
		public bool Clock24
		{
			get { return clock24; }
			set { clock24 = value; }
		}

		public bool ShowSecondsDigi
		{
			get { return showSecondsDigi; }
			set { showSecondsDigi = value; }
		}

		public bool ShowSecondsAna
		{
			get { return showSecondsAna; }
			set { showSecondsAna = value; }
		}
		
		public string ClockName
		{
			get { return clockName; }
			set { clockName = value; }
		}

		public string OwnLocationName
		{
			get { return ownLocationName; }
			set { ownLocationName = value; }
		}

		public LocationData LocationData
		{
			get { return locationData; }
			set { locationData = value; }
		}

		public ScTimer ScTimer
		{
			get { return scTimer; }
			set { scTimer = value; }
		}
	}
}
