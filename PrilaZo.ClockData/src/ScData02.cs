/*
 * Holds the same clock settings as ScData but without an own location name: a name, a location, a
 * timer and three display flags, all starting null or false. Properties pass values straight to
 * their fields unchecked.
 */
using System;

using PrilaZo.TZones;
using PrilaZo.ScTimerComp01;

namespace PrilaZo.ClockData
{
	[Serializable]
	public class ScData02
	{
		/// <summary>
		/// Serialization stores these fields by name, and non-null LocationData and ScTimer values
		/// must themselves be serializable.
		/// </summary>
		private string clockName = null;
		private LocationData locationData = null;
		private ScTimer scTimer = null;
		private bool clock24 = false;
		private bool showSecondsDigi = false;
		private bool showSecondsAna = false;
		
		//---------------------------
		
		public ScData02()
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
