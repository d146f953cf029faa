/*
 * Describes a time zone as a standard UtcOffset and an optional DaylightPeriod, and decides
 * whether a given time falls inside that period. A zone without a period never reports daylight
 * time. Copy also copies the period.
 */
using System;

namespace PrilaZo.TZones
{
    [Serializable]
    public class TZone
    {
        private string name;
        private string officialTZoneName;
        private DaylightPeriod daylightPeriod;
        private TimeSpan utcOffset;

        //----------------------------------------------------------------------

        public TZone(string name, string officialTZoneName, DaylightPeriod daylightPeriod, TimeSpan utcOffset)
        {
            this.name=name;
            this.officialTZoneName=officialTZoneName;
            this.daylightPeriod=daylightPeriod;
            this.utcOffset=utcOffset;
        }

        public TZone Copy()
        {
            if(daylightPeriod!=null)
                return new TZone(name, officialTZoneName, daylightPeriod.Copy(), utcOffset);
            else
                return new TZone(name, officialTZoneName, null, utcOffset);
        }

        public string Name
        {
            get {return name;}
        }
        
        public string OfficialTZoneName
        {
            get {return officialTZoneName;}
        }

        public DaylightPeriod DaylightPeriod
        {
            get {return daylightPeriod;}
        }

        public TimeSpan UtcOffset
        {
            get {return utcOffset;}
        }

        //----------------------
        // Public Methods
        //----------------------

        public bool IsDaylightSavingTime(DateTime dateTime, bool utc)
        {
            if(DaylightPeriod==null) return false;
            
            DateTime daylightTimeStart=DaylightPeriod.DayLightSaveTimeStart;
            DateTime daylightTimeEnd=DaylightPeriod.DayLightSaveTimeEnd;

            // Bounds are local wall times: start is in standard time and end in daylight time, so
            // in UTC start loses UtcOffset and end loses UtcOffset plus Delta. E.g. +1h, Delta 1h:
            // start 02:00 and end 03:00 both become 01:00 UTC.
            if(utc)
            {
                daylightTimeStart -= UtcOffset;
                daylightTimeEnd = daylightTimeEnd - UtcOffset - DaylightPeriod.Delta;
			}
            
            // A start after the end marks a period spanning the new year, as in the southern
            // hemisphere; daylight time is then everything outside [end, start). The whole
            // DateTime is compared, year included.
            if(daylightTimeStart<daylightTimeEnd)
                return (daylightTimeStart<=dateTime && dateTime < daylightTimeEnd);
            else
                return !(daylightTimeEnd<=dateTime && dateTime<daylightTimeStart);
        }
    }
}
