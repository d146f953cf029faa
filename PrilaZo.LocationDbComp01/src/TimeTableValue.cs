using System;

namespace PrilaZo.LocationDbComp01 {

	/// <summary>
	/// Value of the hashtable
	/// </summary>
	[Serializable]
	public class TimeTableValue {
		private bool ownDefinedLocation;
		private string shortLocationName;
		private string tzoneName;
		private TimeSpan timeCorrectionOffset;

		/// <summary>
		/// Constructor without ownDefinedLocation and timeCorrectionOffset (basic)
		/// </summary>
		public TimeTableValue(string shortLocationName, string tzoneName)
			: this(shortLocationName, tzoneName, false, new System.TimeSpan(0)) { }
		/// <summary>
		/// Constructor with ownDefinedLocation, but without timeCorrectionOffset
		/// </summary>
		public TimeTableValue
			(string shortLocationName, string tzoneName, bool ownDefinedLocation) 
			: this (shortLocationName, tzoneName, ownDefinedLocation, new System.TimeSpan(0)) { }
		/// <summary>
		/// Constructor with ownDefinedLocation and timeCorrectionOffset 
		/// </summary>
		public TimeTableValue(string shortLocationName, string tzoneName, bool ownDefinedLocation, TimeSpan timeCorrectionOffset) {
			// All fields are set once here and exposed only through getters, so values are
			// immutable after construction.
			this.ownDefinedLocation = ownDefinedLocation;
			this.shortLocationName = shortLocationName;
			this.tzoneName = tzoneName;
			this.timeCorrectionOffset = timeCorrectionOffset;
		}

		public string TZoneName { get { return tzoneName; } }
		public string ShortLocationName { get { return shortLocationName; } }
		public bool OwnDefinedLocation { get { return ownDefinedLocation; } }
		public TimeSpan TimeCorrectionOffset { get { return timeCorrectionOffset; } }
	}
}
