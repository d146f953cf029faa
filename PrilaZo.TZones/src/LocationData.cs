/*
 * Describes a place by region, country and location names, bound to a TZone and a per-place
 * correction offset, and converts between that place's local time and UTC. Each conversion asks
 * the zone whether daylight time applies. It then sums UtcOffset, the period's Delta when daylight
 * time applies, and timeCorrectionOffset.
 */
using System;

namespace PrilaZo.TZones
{
    [Serializable]
    public class LocationData
    {
        private string region;
        private string country;
        private string location;
        private string shortLocationName;
        private bool ownDefinedLocation;
        private TZone timeZone;
        /// <summary>
        /// Added on top of the zone offset in every conversion below, in daylight time and out of
        /// it.
        /// </summary>
        private TimeSpan timeCorrectionOffset;

        //-----------------------------------------------------------

        public LocationData(string region, string country, string location,
            string shortLocationName, TZone timeZone, bool ownDefinedLocation, TimeSpan timeCorrectionOffset)
        {
            this.region=region;
            this.country=country;
            this.location=location;
            this.shortLocationName=shortLocationName;
            this.timeZone=timeZone;
            this.ownDefinedLocation=ownDefinedLocation;
            this.timeCorrectionOffset=timeCorrectionOffset;
        }

        /// <summary>
        /// The machine's own place: region, country and location "Local", zone from
        /// TimeBase.LocaleTimeZone(). Built afresh each time, so it follows a time-base correction.
        /// </summary>
        public LocationData() : this("Local", "Local", "Local", "", TimeBase.LocaleTimeZone(), false, new TimeSpan(0))
        {
        }

        /// <summary>
        /// The zone has no DaylightPeriod, so IsDaylightSavingTime is always false and every
        /// conversion uses a zero offset.
        /// </summary>
        public static LocationData UtcLocationData()
        {
            TZone tZone=new TZone("Utc", "Univ. Time", null, new TimeSpan(0));

            LocationData locationData=new LocationData("Utc", "Utc", "Univ. Time",
                "", tZone, false, new TimeSpan(0));

            return locationData;
        }

        public LocationData Copy()
        {
            // Gets a new TZone through timeZone.Copy; the name strings are shared references.
            return new LocationData(region, country, location, shortLocationName, timeZone.Copy(), ownDefinedLocation, timeCorrectionOffset);
        }
        //---------------------------------------------------------------------------

        public string Region
        {
            get {return region;}
        }

        public string Country
        {
            get {return country;}
        }

        public string Location
        {
            get {return location;}
        }

        public string ShortLocationName
        {
            get {return shortLocationName;}
        }

        public TZone TimeZone
        {
            get { return timeZone; }
        }

        public bool OwnDefinedLocation
        {
            get {return ownDefinedLocation;}
        }

        public TimeSpan TimeCorrectionOffset
        {
            get {return timeCorrectionOffset;}
        }

        // --------------------
        // PUBLIC METHODS
        // --------------------
        public DateTime ToUtc(DateTime dt)
        {
            TZone timeZone=TimeZone;

            TimeSpan utcOffset;
            // dt is read as this place's local time. E.g. UtcOffset +1h, Delta 1h, correction 0,
            // inside the period: 12:00 local gives 10:00 UTC.
            if(timeZone.IsDaylightSavingTime(dt, false))
                utcOffset=timeZone.UtcOffset + timeZone.DaylightPeriod.Delta + timeCorrectionOffset;
            else
                utcOffset=timeZone.UtcOffset + timeCorrectionOffset;
            
            DateTime utcTime=dt - utcOffset;

            return utcTime;
        }

        public DateTime FromUtc(DateTime dtUtc)
        {
            TZone timeZone=TimeZone;

            TimeSpan utcOffset;
			// With utc true the zone moves its period bounds into UTC before testing; with the
			// numbers above, 10:00 UTC gives 12:00 local.
			if(timeZone.IsDaylightSavingTime(dtUtc, true))
				utcOffset=timeZone.UtcOffset + timeZone.DaylightPeriod.Delta + timeCorrectionOffset;
			else
				utcOffset=timeZone.UtcOffset + timeCorrectionOffset;

			DateTime time=dtUtc + utcOffset;

			return time;
		}

        /// <summary>
        /// Returns just the offset that ToUtc or FromUtc would apply; utc says whether dt is read
        /// as UTC or as local time.
        /// </summary>
        public TimeSpan UtcOffsetCalculated(DateTime dt, bool utc)
        {
            TZone timeZone=TimeZone;

            TimeSpan utcOffset;
            if(timeZone.IsDaylightSavingTime(dt, utc))
                utcOffset=timeZone.UtcOffset + timeZone.DaylightPeriod.Delta + timeCorrectionOffset;
            else
                utcOffset=timeZone.UtcOffset + timeCorrectionOffset;

            return utcOffset;
        }
    }
}
