/*
 * Tracks one place's current time from UTC times supplied by the caller. It caches the place's
 * names, TZone and correction offset, and SetCheckedTime computes currentUtcOffset: standard
 * offset, plus Delta during daylight time, plus correction. time is always utcTime plus that
 * cached offset. Setting UtcTime rechecks the offset, while Tick rechecks it only on hour and all
 * ticks.
 */
using System;

namespace PrilaZo.TZones
{

	/// <summary>
	/// Only hour and all make Tick recheck daylight time; second, minute and non just advance the
	/// clock.
	/// </summary>
	public enum TickType
	{
		second,
		minute,
		hour,
		all,
		non
	}

	public class WorldTime
	{
		/// <summary>
		/// The same TZone instance the LocationData holds, not a copy.
		/// </summary>
		private TZone timeZone;
		
        private DateTime utcTime; // set property sets checked time also)
		private DateTime time; // s.. property

        /// <summary>
        /// Valid as of the last SetCheckedTime call.
        /// </summary>
        private TimeSpan currentUtcOffset;
        private string region;
        private string country;
        private string location;
        private string shortLocationName;
        private TimeSpan timeCorrectionOffset;

        /// <summary>
        /// Takes the place's fields and starts at the current time with the offset already checked.
        /// </summary>
        public WorldTime(LocationData locationData)
        {
            timeZone=locationData.TimeZone;
            region=locationData.Region;
            country=locationData.Country;
            location=locationData.Location;
            shortLocationName=locationData.ShortLocationName;
            timeCorrectionOffset=locationData.TimeCorrectionOffset;

            UtcTime=TimeBase.UtcNow;
        }

        //-----------------
        // PUBLIC METHODS
        //-----------------

		public void Tick(DateTime utcTime, TickType tickType)
        {
            this.utcTime=utcTime;
            // Other tick types reuse the cached currentUtcOffset, so a daylight switch shows only
            // from the next hour or all tick.
            if(tickType==TickType.hour || tickType==TickType.all) SetCheckedTime();
			time = utcTime + currentUtcOffset;
		}

        public void SetCheckedTime()
        {
            // E.g. UtcOffset +1h, Delta 1h, correction 0, in the period: 10:00 UTC gives
            // currentUtcOffset +2h and time 12:00.
            if(timeZone.IsDaylightSavingTime(utcTime, true))
                currentUtcOffset=timeZone.UtcOffset + timeZone.DaylightPeriod.Delta + timeCorrectionOffset;
            else
                currentUtcOffset=timeZone.UtcOffset + timeCorrectionOffset;

            time = utcTime + currentUtcOffset;
        }

        //-----------------------------------
        // PROPERTIES
        //-----------------------------------
        public DateTime UtcTime
        {
            get
            {
                return utcTime;
            }
            set
            {
                utcTime=value;
                SetCheckedTime();
            }
        }

		public TZone TimeZone 
		{
			get{return timeZone;}
		}
		
		public DateTime Time 
		{
			get{return time;}
		}

        /// <summary>
        /// Recomputed on each read, so between hour ticks it can disagree with the cached offset
        /// used for Time.
        /// </summary>
        public bool IsDaylightSavingTime
        {
            get
            {                
                return timeZone.IsDaylightSavingTime(utcTime, true);
            }
        }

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
            get
            {
                // Falls back to the full location name when no short name is set.
                if(shortLocationName==null || shortLocationName.Length==0) return location;
                else return shortLocationName;
            }
        }
	}
}
