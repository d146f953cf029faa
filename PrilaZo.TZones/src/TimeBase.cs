/*
 * Reads the machine's time zone through System.TimeZone and applies one process-wide correction,
 * localTimeUtcOffsetCorr. LocaleTimeZone builds a TZone from the standard offset plus the
 * correction. When the machine observes daylight time, the zone also gets this year's exact start
 * and end dates. UtcNow subtracts the same correction from real UTC, so for the local zone the two
 * cancel. E.g. correction +1h, standard +1h and no daylight time: UtcNow is real UTC minus 1h and
 * the offset is +2h, so local time still matches the machine clock.
 */
using System;
using PrilaZo.Uni;

namespace PrilaZo.TZones
{
    //-------------------------------------------------------------------------------------
    
    public class TimeBase
    {
        /// <summary>this correction value will be added to UtcOffset</summary>
        private static TimeSpan localTimeUtcOffsetCorr;
		
        //-------------------------------------------------------------------------------------
        private TimeBase()
        {
        }

        //-------------------------------------------------------------------------------------

        private static TimeSpan LocalUtcOffsetWithDayLight()
        {
            DateTime dtNow=DateTime.Now; 
            System.TimeZone tZone=System.TimeZone.CurrentTimeZone;
            // Includes the daylight shift in force now and no correction.
            TimeSpan timeSpan=tZone.GetUtcOffset(dtNow);

            return timeSpan;
             
        }

        public static TZone LocaleTimeZone()
        {
 			
            DateTime dt=DateTime.Now;
            TZone tZone;

            System.TimeZone locTimeZone=System.TimeZone.CurrentTimeZone;
            System.Globalization.DaylightTime dltTime=locTimeZone.GetDaylightChanges(dt.Year);

            // Sommerzeitverschiebung bereits enthalten
            TimeSpan localUtcOffset=locTimeZone.GetUtcOffset(dt);   

            TimeSpan tmp=localUtcOffset;
            // A zero Delta means no daylight saving this year, so the zone gets no DaylightPeriod.
            if(dltTime.Delta.Ticks!=0)
            {
                // Exact form, so the zone compares against the machine's fixed switch dates for
                // the current year.
                DaylightTimeData start=new DaylightTimeData(0, 0, 0, new DateTime(0), dltTime.Start, true);
                DaylightTimeData end=  new DaylightTimeData(0, 0, 0, new DateTime(0), dltTime.End, true);

                DaylightPeriod daylightPeriod=new DaylightPeriod(locTimeZone.DaylightName, start, end, dltTime.Delta);

                // Takes the shift back out so UtcOffset holds standard time; IsDaylightSavingTime
                // later adds Delta again. E.g. +2h in summer with Delta 1h becomes +1h.
                if(locTimeZone.IsDaylightSavingTime(dt))
                    tmp -= dltTime.Delta;
             
                tmp += localTimeUtcOffsetCorr;

                tZone=new TZone("Local", locTimeZone.StandardName, daylightPeriod, tmp);
            }
            else
            {
                tmp += localTimeUtcOffsetCorr;
                tZone=new TZone("Local", locTimeZone.StandardName, null, tmp);
            }

            return tZone;
        }

        public static DateTime UtcNow
        {
            get 
            {
                return DateTime.UtcNow - localTimeUtcOffsetCorr;
            }
        }

        public static double LocalTimeUtcOffsetCorr
        {
            get
            {
                return Utils01.UtcOffsetToDouble(localTimeUtcOffsetCorr); 
            }
            set
            {
                // Only later LocaleTimeZone calls and UtcNow see the new value; TZone objects
                // built earlier keep the correction they were given.
                localTimeUtcOffsetCorr=Utils01.UtcOffsetFromDouble(value);
            }
        }

        public static double MsWinLocalUtcOffset
        {
            get
            {
               TimeSpan utcOffset=LocalUtcOffsetWithDayLight();
               return Utils01.UtcOffsetToDouble(utcOffset);
            }
        }
    }
}
