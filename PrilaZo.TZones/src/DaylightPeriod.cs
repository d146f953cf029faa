/*
 * Holds a named daylight-saving period: the start and end switch points as DaylightTimeData, and
 * the Delta that is added to a zone's standard offset while the period runs. DayLightSaveTimeStart
 * and DayLightSaveTimeEnd turn both switch points into concrete DateTimes through
 * DaylightTimeData.DayLightSaveTime, and TZone.IsDaylightSavingTime compares a time against them.
 */
using System;

namespace PrilaZo.TZones
{
    [Serializable]
    public class DaylightPeriod
    {
        private DaylightTimeData start;
        private DaylightTimeData end;
        private TimeSpan delta;
        private string name="";

        //----------------------------------------------------------------------

        public DaylightPeriod(string name, DaylightTimeData start, DaylightTimeData end, TimeSpan delta)
        {
            this.name=name;
            this.start=start;
            this.end=end;
            this.delta=delta;
        }

        //----------------------------------------------------------------------

        public DaylightPeriod Copy()
        {
            // Builds new DaylightTimeData objects for both bounds through their own Copy, so the
            // copy holds no references to this instance's bounds.
            return new DaylightPeriod(name, start.Copy(), end.Copy(), delta);
        }

        //----------------------------------------------------------------------

        public string Name
        {
            get {return name;}
        }

        public DaylightTimeData Start
        {
            get {return start;}
        }

        public DaylightTimeData End
        {
            get {return end;}
        }

        public TimeSpan Delta
        {
            get {return delta;}
        }

        public DateTime DayLightSaveTimeStart
        {
            get {return start.DayLightSaveTime;}
        }

        public DateTime DayLightSaveTimeEnd
        {
            get {return end.DayLightSaveTime;}
        }
    }
}
