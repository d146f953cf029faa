/*
 * Describes one daylight-saving switch point in one of two forms: an exact DateTime, or a rule
 * made of month, weekday, nth occurrence and a time of day. The main constructor insists that
 * exactly one form is filled in. DayLightSaveTime returns an exact point unchanged and resolves a
 * rule into a date.
 */
using System;

namespace PrilaZo.TZones
{
    [Serializable]
    public class DaylightTimeData
    {
        private byte month;
        private byte dayOfWeek;
        private byte dayOfWeekCount;
        private DateTime time;
        private DateTime exactDateTime;
        private bool exact=false;

        public DaylightTimeData(byte month, byte dayOfWeek, byte dayOfWeekCount, DateTime time, DateTime exactDateTime, bool exact) 
        {
            // Exact form: all rule fields and time must be zero and exactDateTime must be set; any
            // other mix throws ApplicationException.
            if(exact)
                if(month!=0 || dayOfWeek!=0 || dayOfWeekCount!=0 || time.Ticks!=0 || exactDateTime.Ticks==0)
                    throw new ApplicationException("Exact cannot be true AND month ect. are defined");

            if(!exact)
            {
                if(month<1 || month>12) throw new ApplicationException("Month can be only between 1 and 12");
                // dayOfWeek uses the numbering of System.DayOfWeek, 0 for Sunday to 6 for
                // Saturday, as the comparison in DayLightSaveTime shows; a byte is never below 0.
                if(dayOfWeek<0 || dayOfWeek>6) throw new ApplicationException("DayOfWeek can be only between 0 and 6");
                if(dayOfWeekCount<1 || dayOfWeekCount>5) throw new ApplicationException("DayOfWeekCount can be only between 1 and 5");

                // Only Hour and Minute of time are read later, yet its Ticks must be non-zero, so
                // midnight needs a non-zero date part.
                if(time.Ticks==0) throw new ApplicationException("If exact != true, time.Ticks must not be 0");
                if(exactDateTime.Ticks!=0) throw new ApplicationException("If exact != true, exactTime.Ticks must be 0");
            }

            this.month=month;
            this.dayOfWeek=dayOfWeek;
            this.dayOfWeekCount=dayOfWeekCount;
            this.time=time;
            this.exactDateTime=exactDateTime;
            this.exact=exact;
        }

        public DaylightTimeData(byte month, byte dayOfWeek, byte dayOfWeekCount, DateTime time) : 
            this(month, dayOfWeek, dayOfWeekCount, time, new DateTime(0), false)
        {
        }

        public DaylightTimeData Copy()
        {
            return new DaylightTimeData(month, dayOfWeek, dayOfWeekCount, time, exactDateTime, exact);
        }
        
        //-------------------------------------------------------------------------------

        public byte Month
        {
            get {return month;}
        }

        public byte DayOfWeek
        {
            get {return dayOfWeek;}
        }

        public byte DayOfWeekCount
        {
            get {return dayOfWeekCount;}
        }

        public DateTime Time
        {
            get {return time;}
        }

        public DateTime ExactDateTime
        {
            get {return exactDateTime;}
        }

        public bool Exact
        {
            get {return exact;}
        }

        public DateTime DayLightSaveTime
        {
            get
            {
                if(exact) return exactDateTime; 
                else
                {
                    // Rule dates always resolve in the year of the machine's current local date,
                    // whatever year the tested time has.
                    int currentYear=DateTime.Now.Year;
                    int datetimeMonth=month;
                    int daysCount=DateTime.DaysInMonth(currentYear, datetimeMonth);
                    int dayCount=dayOfWeekCount;
                    int day;

                    // Counts down on each matching weekday and stops on the nth one; e.g. in a
                    // month whose 1st is a Sunday, dayOfWeek 0 with count 2 stops at day 8.
                    for(day=1; day<=daysCount; day++)
                    {
                        DateTime dt=new DateTime(currentYear, datetimeMonth, day);
                        if((int)dt.DayOfWeek==dayOfWeek) dayCount--;
                        if(dayCount<=0) break;
                    }

                    // Without an nth match the loop ran to daysCount + 1; this second pass takes
                    // the (n-1)th instead, so count 5 in a month with four Sundays yields the
                    // fourth, the last one. Count 1 never gets here, as every weekday occurs in
                    // every month.
                    if(dayCount!=0)
                    {
                        dayCount=dayOfWeekCount-1;

                        for(day=1; day<=daysCount; day++)
                        {
                            DateTime dt=new DateTime(currentYear, datetimeMonth, day);
                            if((int)dt.DayOfWeek==dayOfWeek) dayCount--;
                            if(dayCount<=0) break;
                        }
                    }

                    int datetimeDay=day;

                    DateTime dateTime=new DateTime(currentYear, datetimeMonth, datetimeDay, time.Hour, time.Minute, 0, 0);

                    return dateTime;
                }
            }
        }
    }
}
