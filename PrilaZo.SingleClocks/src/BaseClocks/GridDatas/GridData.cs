/*
 * Exposes one clock's location and time-zone values as grid cells behind the IGridData interface.
 * The constructor wraps each private getter in a delegate and gives it to a small cell object.
 * Each cell calls its delegate every time its value is read, so values are worked out live from
 * the clock held in sc and never cached. Replacing the clock through ScBase therefore changes what
 * every existing cell reports. All cell classes derive from GridDataTypeBase, which keeps the
 * back-reference to the owning GridData.
 */
#region using

using System;

using Uni = PrilaZo.Uni;
using InterfSc = PrilaZo.InterfSc;
using Scs = PrilaZo.SingleClocks;
using Gds = PrilaZo.SingleClocks.BaseClocks.GridDatas;
using InterfGd = PrilaZo.InterfSc;
#endregion using

namespace PrilaZo.SingleClocks.BaseClocks.GridDatas 
{
    public class GridData : InterfSc.IGridData
    {
        #region variables (private)
        /// <summary>
        /// Source of every cell value. It must be set before any cell is read, because each getter
        /// dereferences it.
        /// </summary>
        private Scs.BaseClocks.SingleClockBase01 sc;
        private GridDataLocation locationData;
        private GridDataString countryData;
        private GridDataString regionData;
        private GridDataTime timeData;
        private GridDataTime dateData;
        private GridDataTimeSpan utcOffset;
        private GridDataTimeSpan utcOffset02;
        private GridDataBool isDayLightST;
        private GridDataTimeSpan dayLightSTDelta;
        private GridDataTimeSpan timeDiffToLocal;
        private GridDataString timeZoneName;

        #endregion variables (private)

        #region constructors/destructors
        internal GridData(Scs.BaseClocks.SingleClockBase01 sc)
        {
            this.sc = sc;
            // The location cell pairs the city text with the clock's alarm flag, so a grid can
            // show both from one cell.
            locationData = new GridDataLocation(this, new DelString(this.get_location), new DelBool(this.get_showAlarm));
            countryData = new GridDataString(this, new DelString(this.get_country));
            regionData = new GridDataString(this, new DelString(this.get_region));
            // Time and Date are bound to the same getter, so both cells always return the
            // identical DateTime.
            timeData = new GridDataTime(this, new DelTime(this.get_time));
            dateData = new GridDataTime(this, new DelTime(this.get_time));
            utcOffset = new GridDataTimeSpan(this, new DelTimeSpan(this.get_utcOffset));
            // Unlike utcOffset, this cell adds the daylight-saving delta while daylight saving
            // time is in effect.
            utcOffset02 = new GridDataTimeSpan(this, new DelTimeSpan(this.get_utcOffset02));
            isDayLightST = new GridDataBool(this, new DelBool(this.get_isDaylightSavingTime));
            dayLightSTDelta = new GridDataTimeSpan(this, new DelTimeSpan(this.get_daylightSTDelta));
            timeDiffToLocal = new GridDataTimeSpan(this, new DelTimeSpan(this.get_timeDiffToLocal));
            timeZoneName = new GridDataString(this, new DelString(this.get_timeZoneName));
        }
        #endregion constructors/destructors

        #region properties
        /// <summary>
        /// Setting a new clock redirects all existing cells, since their delegates call back
        /// through this object.
        /// </summary>
        internal Scs.BaseClocks.SingleClockBase01 ScBase
        {
            get { return sc; }
            set {sc= value;}
        }

        private String get_location() 
        {
            return sc.City;
        }

        private bool get_showAlarm()
        {
            return sc.ShowAlarm;
        }

        private DateTime get_time() 
        {
            return sc.WorldTime.Time;
        }

        private string get_country()
        {
            return sc.LocationData.Country;
        }

        private string get_region()
        {
            return sc.LocationData.Region;
        }

        private TimeSpan get_utcOffset()
        {
            return sc.LocationData.TimeZone.UtcOffset;
        }

        /// <summary>
        /// Adds the daylight period's Delta only while IsDaylightSavingTime is true for the clock's
        /// current UTC time. For example, UtcOffset +1:00 and Delta 1:00 give +2:00 in summer and
        /// +1:00 otherwise.
        /// </summary>
        private TimeSpan get_utcOffset02()
        {
            if (sc.LocationData.TimeZone.IsDaylightSavingTime(sc.WorldTime.UtcTime, true) == true)
                return (sc.LocationData.TimeZone.UtcOffset + sc.LocationData.TimeZone.DaylightPeriod.Delta);
            else
                return sc.LocationData.TimeZone.UtcOffset;
        }

        private bool get_isDaylightSavingTime()
        {
            return sc.LocationData.TimeZone.IsDaylightSavingTime(sc.WorldTime.UtcTime, true);
        }

        /// <summary>
        /// A zone without a daylight period reports a zero delta instead of dereferencing a null
        /// period.
        /// </summary>
        private TimeSpan get_daylightSTDelta()
        {
            if (sc.LocationData.TimeZone.DaylightPeriod == null)
                return new TimeSpan(0, 0, 0, 0);
            else
                return sc.LocationData.TimeZone.DaylightPeriod.Delta;
        }

        /// <summary>
        /// Passes through the clock's difference to the reference clock.
        /// </summary>
        private TimeSpan get_timeDiffToLocal()
        {
            return sc.TimeDiffRefClock;
        }

        /// <summary>
        /// Gives the daylight period's own name only while daylight saving time is in effect;
        /// otherwise, and for zones with no daylight period, it gives the official zone name.
        /// </summary>
        private string get_timeZoneName()
        {
            if (sc.LocationData.TimeZone.DaylightPeriod == null)
            {
                return sc.LocationData.TimeZone.OfficialTZoneName;
            }
            else
            {
                if (sc.LocationData.TimeZone.IsDaylightSavingTime(sc.WorldTime.UtcTime, true) == true)
                    return sc.LocationData.TimeZone.DaylightPeriod.Name;

                return sc.LocationData.TimeZone.OfficialTZoneName;
            }
        }
        #endregion properties

        #region events
        #endregion events

        #region eventhandler
        #endregion eventhandler

        #region eventconsumation
        #endregion eventconsumation
        #region privMethods
        #endregion privMethods

        #region Observable
        #endregion Observable

        #region nested classes/structs/interfs/delegates/enums
        /// <summary>
        /// Getter signatures bound to the private get_ methods; each cell type stores one and
        /// invokes it on every read.
        /// </summary>
        internal delegate bool DelBool();
        internal delegate float DelFloat();
        internal delegate string DelString();
        internal delegate DateTime DelTime();
        internal delegate TimeSpan DelTimeSpan();

        #endregion nested classes/structs/interfs/delegates/enums


        #region IGridData Members

        public InterfSc.IGridDataLocation Location
        {
            get { return locationData; }
        }

        public InterfSc.IGridDataString Country
        {
            get { return countryData; }
        }

        public InterfSc.IGridDataString Region
        {
            get { return regionData; }
        }

        public InterfSc.IGridDataTime Time
        {
            get { return timeData; }
        }

        public InterfSc.IGridDataTime Date
        {
            get { return dateData; }
        }


        public InterfSc.IGridDataTimespan UtcOffset
        {
            get { return utcOffset; }
        }
        public InterfSc.IGridDataTimespan UtcOffsetWithDaylight
        {
            get { return utcOffset02; }
        }

        public InterfSc.IGridDataBool IsDaylightSavingTime
        {
            get { return isDayLightST; }
        }

        public InterfSc.IGridDataTimespan DayLightSavingTimeDelta
        {
            get { return dayLightSTDelta; }
        }

        public InterfSc.IGridDataTimespan TimeDiffToLocal
        {
            get { return timeDiffToLocal; }
        }

        public InterfSc.IGridDataString TimeZoneName
        {
            get { return timeZoneName; }
        }

        /// <summary>
        /// Returns whatever clock sc holds at the time of the call, so the result follows ScBase
        /// changes.
        /// </summary>
        public InterfSc.IScData SingleClock
        {
            get { return sc; }
        }

        #endregion IGridData Members

    }// class 

    #region GridDataTypeBase
    /// <summary>
    /// Common base of the cell types. It keeps the owning GridData so a consumer holding only a
    /// cell can get back to the whole row.
    /// </summary>
    public class GridDataTypeBase
    {
        #region variables (private)
        protected GridData gridData;
        #endregion variables (private)

        #region constructors/destructors

        internal GridDataTypeBase(GridData gridData) 
        {
            this.gridData = gridData;
        }

        #endregion constructors/destructors

        #region properties
        #endregion properties

        #region methods

        #endregion methods

        #region GridDataTypeBase Members

        public InterfGd.IGridData GridData
        {
            get 
            {
                return gridData; 
            }
        }

        #endregion GridDataTypeBase Members
    }
  
    #endregion GridDataTypeBase

    #region GridDataBool
    public class GridDataBool : GridDataTypeBase, InterfGd.IGridDataBool
    {
        #region variables (private)
        private GridData.DelBool get_bool;
        #endregion variables (private)

        #region constructors/destructors
        internal GridDataBool(GridData gridData, GridData.DelBool get_bool)
            : base(gridData) 
        {
            this.get_bool = get_bool;
        }
        #endregion constructors/destructors

        #region properties

        #endregion properties

        #region methods

        #endregion methods

        #region GridDataBool Members

        /// <summary>
        /// Invokes the getter on each read, so the result reflects the clock's state at that
        /// moment.
        /// </summary>
        public bool Value
        {
            get
            {                
                return get_bool();
            }
        }                

        #endregion GridDataBool Members
    }
    #endregion GridDataBool

    #region GridDataString
    public class GridDataString : GridDataTypeBase, InterfGd.IGridDataString
    {
        #region variables (private)
        private GridData.DelString get_str;
        #endregion variables (private)

        #region constructors/destructors
        internal GridDataString(GridData gridData, GridData.DelString get_str)
            : base(gridData)
        {
            this.get_str = get_str;
        }

        #endregion constructors/destructors

        #region properties

        #endregion properties

        #region methods

        #endregion methods

        #region IGridDataString Members

        public string Text
        {
            get 
            {
                return get_str();
            }
        }

        /// <summary>
        /// Always false; no string cell is ever marked.
        /// </summary>
        public bool Marked
        {
            get { return false; }
        }

        #endregion
    }
    #endregion GridDataString


    #region GridDataLocation
    /// <summary>
    /// String cell for the city that adds a live ShowAlarm flag read through its own delegate.
    /// </summary>
    public class GridDataLocation : GridDataString, InterfGd.IGridDataLocation
    {
        #region variables (private)
        private GridData.DelBool get_showAlarm;
        #endregion variables (private)

        #region constructors/destructors
        internal GridDataLocation(GridData gridData, GridData.DelString get_str, GridData.DelBool get_showAlarm)
            : base(gridData, get_str) 
        {
            this.get_showAlarm = get_showAlarm;
        }

        #endregion constructors/destructors

        #region properties
        #endregion properties

        #region methods
        #endregion methods

        #region InterfSc.IGridDataLocation Members
        public bool ShowAlarm 
        {
            get
            {
                return get_showAlarm();
            }
        }
        #endregion InterfSc.IGridDataLocation Members

    }
    #endregion GridDataLocation

    #region GridDataTime
    public class GridDataTime : GridDataTypeBase, InterfGd.IGridDataTime
    {
        #region variables (private)
        private GridData.DelTime get_time;
        #endregion variables (private)

        #region constructors/destructors
        internal GridDataTime(GridData gridData, GridData.DelTime get_time)
            : base(gridData)
        {
            this.get_time = get_time;
        }
        #endregion constructors/destructors

        #region properties
        #endregion properties

        #region methods
        #endregion methods

        #region GridDataCitytime Members
        public DateTime Time 
        {
            get
            {
                return get_time();
            }                        
        }

        /// <summary>
        /// Always false for time cells.
        /// </summary>
        public bool MarkedX2 
        {
            get { return false; } 
        }
        #endregion GridDataPlace Members
    }
    #endregion GridDataTime

    #region GridDataTimeSpan
    public class GridDataTimeSpan : GridDataTypeBase, InterfGd.IGridDataTimespan
    {
        #region variables (private)
        private GridData.DelTimeSpan get_timespan;
        #endregion variables (private)

        #region constructors/destructors
        internal GridDataTimeSpan(GridData gridData, GridData.DelTimeSpan get_timespan)
            : base(gridData)
        {
            this.get_timespan = get_timespan;
        }
        #endregion constructors/destructors

        #region properties
        #endregion properties

        #region methods
        #endregion methods

        #region GridDataTimeSpan Members

        /// <summary>
        /// Calls the stored getter on every read; nothing is cached between reads.
        /// </summary>
        public TimeSpan Value
        {
            get 
            {
                return get_timespan();
            }
        }

        #endregion
    }
    #endregion GridDataTimeSpan
}
