/*
 * Holds the state of one world clock: its location and the world time derived from it, display
 * options, a visual data manager, grid data, a property object and a set of timers that can raise
 * alarms. Each property setter stores the value, then raises evPropChanged and/or evClockChanged
 * and, unless NoUpdate is set, evInvalidate with the hosting control as sender, or the clock
 * itself when there is no control. The copy constructor hands the shared objects, event
 * subscribers and visual-data subscriptions of an existing instance to a new one, and
 * Dispose(true) then leaves those shared objects alone. On each call CheckTimer compares every
 * timer with the clock's local time and calls StartAlarm, while a count of started alarms decides
 * when the beep and the alarm blink subscription are switched on and off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrilaZo.Uni;
using PrilaZo.Uni02;
using PrilaZo.TZones;
using PrilaZo.InterfSc;
using PrilaZo.ColorSystem;
using System.Globalization;
using System.Runtime.CompilerServices;
using PrilaZo.ScTimerComp01;
using PrilaZo.Interf02;
using PrilaZo.Sound01;
using PrilaZo.Uni.AlarmBeeps;

namespace PrilaZo.SingleClocks.BaseClocks
{
    //-------------------------------------------------
    //  SingleClockBase01
    //-------------------------------------------------

    internal class SingleClockBase01 : IScData
    {

        //variables

        protected WorldTime worldTime;

        /// <summary>
        /// LocationData stores value.Copy() and rebuilds worldTime from what it stored, so these
        /// two fields stay paired.
        /// </summary>
        protected LocationData locationData;

        /// <summary>
        /// Either created by SetAutoVisualDataManager, in which case this class disposes it, or
        /// supplied through the VisualDataManager property, in which case it is only unsubscribed
        /// unless its Auto flag is set.
        /// </summary>
        protected VisualDataManager visualDataManager;

        protected bool clock24 = false;

        protected bool showSecondsDigi = false;

        protected bool showSecondsAna = false;

        /// <summary>
        /// Numeric text from the static counter in GetNewIdent; StartAlarm and StopAlarmSound turn
        /// it back into an int with Convert.ToInt32 to tag alarm descriptors, and the copy
        /// constructor keeps it, so a copied clock keeps its identity.
        /// </summary>
        protected string ident;

        /// <summary>
        /// A non-empty value overrides the world-time location names in City; it is cleared when
        /// the location moves.
        /// </summary>
        protected string ownLocationName = null;

        protected string clockName = "TestClock 01";

        protected bool showClockName = false;

        protected DateTimeFormatInfo dtFormatInfo;

        protected DateSize dateSize = DateSize.Big;

        protected DateFormat dateFormat = DateFormat.International;

        protected bool showDayOfWeek = true;

        protected bool showMarkerBorder = false;

        private ScProproperties scProp;

        private GridDatas.GridData gridData = null;

        protected ScTimer scTimer;

        protected Control ctrl = null;

        /// <summary>
        /// When true, evInvalidate, evInvalidateTime and evInvalidateLocation are held back, while
        /// evPropChanged and evClockChanged still fire.
        /// </summary>
        protected bool noUpdate = false;

        /// <summary>
        /// Current blink state delivered by the alarm tick source and exposed as ShowAlarm;
        /// AlarmIsStarted reads the count below instead.
        /// </summary>
        protected bool alarmOn = false;

        /// <summary>
        /// Number of StartAlarm calls not yet matched by StopAlarm; the tick subscription and beep
        /// are started when it rises from 0 and stopped when it returns to 0.
        /// </summary>
        private int countAlarmStarted = 0;

        protected ClockType clockType = ClockType.Analog;

       #region Constructors _________________________________________________

        //Constructor
        //-------------

        internal SingleClockBase01(Control ctrl)
        {

            // Builds a fresh clock with a new ident, its own property object, en-US date
            // formatting, a default location with its world time, grid data and an empty timer
            // set. visualDataManager stays null until VisualDataManager or
            // SetAutoVisualDataManager sets it.
            this.ctrl = ctrl;
            ident = GetNewIdent().ToString();

            scProp = new ScProproperties(this);
            // Fixed en-US formatting, independent of the machine culture; the copy constructor
            // does the same.
            dtFormatInfo = (new CultureInfo("en-US")).DateTimeFormat;

            locationData = new LocationData();
            worldTime = new WorldTime(locationData);

            gridData = new GridDatas.GridData(this);

            scTimer = new ScTimer();

        }

        private static int GetNewIdent()
        {
            // Pre-increment, so the first clock gets 1 and the second 2; the counter is static and
            // shared by all instances in the process.
            identBase++;
            return identBase;
        }

        private static int identBase = 0;

        /// <summary>
        /// Creates a clock that takes over an existing instance by reference: property object,
        /// timers, grid data, location, world time and all event subscriber lists are shared, and
        /// scProp.SetSc and gridData.ScBase are given the new instance. ctrl is not taken over, so
        /// this instance sends events with itself as sender and skips the InvalidateLocation calls
        /// that need a control.
        /// </summary>
        internal SingleClockBase01(SingleClockBase01 sc01A)
        {

            dtFormatInfo = (new CultureInfo("en-US")).DateTimeFormat;

            scProp = sc01A.scProp;
            scProp.SetSc(this);

            scTimer = sc01A.scTimer;

            alarmOn = sc01A.alarmOn;
            countAlarmStarted = sc01A.countAlarmStarted;
            alarmTickSource = sc01A.alarmTickSource;

            noUpdate = sc01A.noUpdate;

            // Copying a delegate field moves every subscriber of the source clock to this one;
            // since delegates are immutable, later subscriptions on either instance do not reach
            // the other.
            evPropChanged = sc01A.evPropChanged;

            evInvalidateTime = sc01A.evInvalidateTime;
            evInvalidate = sc01A.evInvalidate;

            evRefClock = sc01A.evRefClock;
            evInvalidateLocation = sc01A.evInvalidateLocation;

            evLocationChanged = sc01A.evLocationChanged;
            evClockChanged = sc01A.evClockChanged;

            gridData = sc01A.gridData;
            gridData.ScBase = this;

            clock24 = sc01A.clock24;
            ident = sc01A.ident;
            showSecondsAna = sc01A.showSecondsAna;
            ownLocationName = sc01A.ownLocationName;

            //from digi
            showSecondsDigi = sc01A.showSecondsDigi;

            clockName = sc01A.clockName;
            showClockName = sc01A.showClockName;
            dateSize = sc01A.dateSize;
            dateFormat = sc01A.dateFormat;
            showDayOfWeek = sc01A.showDayOfWeek;

            locationData = sc01A.locationData;

            //visualDataManager
            if (sc01A.visualDataManager != null)
            {
                // The source clock's handlers are detached before the same manager is attached
                // here, so manager events reach only the new instance.
                sc01A.visualDataManager.evUpdateGui -= sc01A.visualDataManager_evUpdateGui;
                sc01A.visualDataManager.evScaled -= sc01A.visualDataManager_evScaled;
                sc01A.visualDataManager.evSimpleUpdateGui -= sc01A.visualDataManager_evSimpleUpdateGui;
                sc01A.visualDataManager.evBackgroundChanged -= sc01A.visualDataManager_evBackgroundChanged;
                sc01A.visualDataManager.evForegroundChanged -= sc01A.visualDataManager_evForegroundChanged;
            }
            visualDataManager = sc01A.visualDataManager;
            if (visualDataManager != null)
            {
                visualDataManager.evUpdateGui += visualDataManager_evUpdateGui;
                visualDataManager.evScaled += visualDataManager_evScaled;
                visualDataManager.evSimpleUpdateGui += visualDataManager_evSimpleUpdateGui;
                visualDataManager.evBackgroundChanged += visualDataManager_evBackgroundChanged;
                visualDataManager.evForegroundChanged += visualDataManager_evForegroundChanged;
            }

            worldTime = sc01A.worldTime;            
        }

        #endregion

        #region Melhods and Properties_______________________________________

        internal void BaseInit()
        {
        }

        /// <summary>
        /// With isCopy true nothing is touched, because a copy constructor has already taken over
        /// the manager. Otherwise a manager with Auto set is disposed, while any other manager only
        /// loses this clock's handlers.
        /// </summary>
        internal virtual void Dispose(bool isCopy)
        {

            if (!isCopy)
            {

                if (visualDataManager != null && visualDataManager.Auto) visualDataManager.Dispose();
                if (visualDataManager != null && !visualDataManager.Auto)
                {
                    visualDataManager.evUpdateGui -= visualDataManager_evUpdateGui;
                    visualDataManager.evScaled -= visualDataManager_evScaled;
                    visualDataManager.evSimpleUpdateGui -= visualDataManager_evSimpleUpdateGui;
                    visualDataManager.evBackgroundChanged -= visualDataManager_evBackgroundChanged;
                    visualDataManager.evForegroundChanged -= visualDataManager_evForegroundChanged;
                }

            }
        }

        public IScProperties ScProp { get { return scProp; } }
        public DateTimeFormatInfo DtFormatInfo { get { return dtFormatInfo; } }

        /// <summary>
        /// Setting the UTC time moves worldTime, whose local Time is what CheckTimer reads, then a
        /// repaint is requested.
        /// </summary>
        public DateTime DateTimeUtc
        {
            get
            {
                return worldTime.UtcTime;
            }
            set
            {
                worldTime.UtcTime = value;
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        public LocationData LocationData
        {
            get { return locationData; }
            set
            {

                // A move is detected only by comparing Region, Country and Location, so a change
                // to any other field keeps alarms, timers and the own name. When locationData is
                // still null, nothing counts as a move; value itself must not be null because
                // value.Copy() is called next.
                bool locationMoved = false;
                if (locationData != null) if (locationData.Region != value.Region || locationData.Country != value.Country || locationData.Location != value.Location) locationMoved = true;

                locationData = value.Copy();

                worldTime = new WorldTime(locationData);

                // On a move, the own name, any started alarms and all timers are discarded, and
                // evLocationChanged fires before the repaint and evClockChanged.
                if (locationMoved)
                {
                    ownLocationName = null;
                    if (countAlarmStarted != 0) StopAllAlarms();
                    scTimer.Clear();
                    if (evLocationChanged != null) evLocationChanged(this, EventArgs.Empty);
                }

                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
                if (evClockChanged != null) evClockChanged(this, EventArgs.Empty);

            }
        }


        /// <summary>
        /// Hook for subclasses, called after a manager is attached and, in
        /// SetAutoVisualDataManager, before the manager's Init.
        /// </summary>
        protected virtual void SetVisualDataExplicit()
        {
        }

        public IVisualDataManager VisualDataManager
        {
            get { return visualDataManager; }
            // Detaches from the previous manager and disposes it if its Auto flag is set, then
            // attaches to the new one. The value must be a VisualDataManager or null because of
            // the cast; null leaves the clock without a manager.
            set
            {
                if (visualDataManager != null)
                {
                    visualDataManager.evUpdateGui -= visualDataManager_evUpdateGui;
                    visualDataManager.evScaled -= visualDataManager_evScaled;
                    visualDataManager.evSimpleUpdateGui -= visualDataManager_evSimpleUpdateGui;
                    visualDataManager.evBackgroundChanged -= visualDataManager_evBackgroundChanged;
                    visualDataManager.evForegroundChanged -= visualDataManager_evForegroundChanged;
                    if (visualDataManager.Auto) visualDataManager.Dispose();
                }
                this.visualDataManager = (VisualDataManager)value;
                if (value != null)
                {
                    visualDataManager.evUpdateGui += visualDataManager_evUpdateGui;
                    visualDataManager.evScaled += visualDataManager_evScaled;
                    visualDataManager.evSimpleUpdateGui += visualDataManager_evSimpleUpdateGui;
                    visualDataManager.evBackgroundChanged += visualDataManager_evBackgroundChanged;
                    visualDataManager.evForegroundChanged += visualDataManager_evForegroundChanged;
                }
                SetVisualDataExplicit();
            }
        }

        /// <summary>
        /// Replaces the current manager with a new one built on ctrl with true as its second
        /// argument, and disposes the old one if its Auto flag is set. Handlers are attached and
        /// SetVisualDataExplicit runs before Init, so any event Init raises already reaches this
        /// clock.
        /// </summary>
        public void SetAutoVisualDataManager()
        {
            if (visualDataManager != null)
            {
                visualDataManager.evUpdateGui -= visualDataManager_evUpdateGui;
                visualDataManager.evScaled -= visualDataManager_evScaled;
                visualDataManager.evSimpleUpdateGui -= visualDataManager_evSimpleUpdateGui;
                visualDataManager.evBackgroundChanged -= visualDataManager_evBackgroundChanged;
                visualDataManager.evForegroundChanged -= visualDataManager_evForegroundChanged;
                if (visualDataManager.Auto) visualDataManager.Dispose();
            }

            visualDataManager = new VisualDataManager(ctrl, true);
            visualDataManager.evUpdateGui += visualDataManager_evUpdateGui;
            visualDataManager.evScaled += visualDataManager_evScaled;
            visualDataManager.evSimpleUpdateGui += visualDataManager_evSimpleUpdateGui;
            visualDataManager.evBackgroundChanged += visualDataManager_evBackgroundChanged;
            visualDataManager.evForegroundChanged += visualDataManager_evForegroundChanged;
            SetVisualDataExplicit();
            visualDataManager.Init();
        }

        /// <summary>
        /// Access with the concrete type for code in this assembly; the public property exposes
        /// only the interface.
        /// </summary>
        internal VisualDataManager VisualDataManagerIntern
        {
            get { return visualDataManager; }
        }




        public WorldTime WorldTime
        {
            get { return worldTime; }
        }

        internal bool ShowMarkerBorder
        {
            get { return showMarkerBorder;}
            set
            {
                showMarkerBorder = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.none);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
             
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises evInvalidate even when the value is true and
        /// always invalidates the control directly. Turning updates back on first calls
        /// InvalidateTotal, the subclass hook.
        /// </summary>
        public bool NoUpdate
        {
            get { return noUpdate;}
            set
            {

                noUpdate = value;
                if (!value) InvalidateTotal();
                if (ctrl != null) ctrl.Invalidate();
                if (evInvalidate != null) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }



        /// <summary>
        /// Local time at the clock's location; TimeDiffRefClock evaluates this clock's UTC offset
        /// at this time.
        /// </summary>
        protected DateTime DateTime {get { return worldTime.Time;}}

        /// <summary>
        /// Picks the name to show: a non-empty own name, else a non-empty short location name, else
        /// worldTime.Location. StartAlarm puts this text into the alarm descriptor.
        /// </summary>
        public string City
        {
            get
            {
                if (ownLocationName != null && ownLocationName.Length != 0) return ownLocationName;
                else if (worldTime.ShortLocationName != null && worldTime.ShortLocationName.Length != 0) return worldTime.ShortLocationName;
                else return worldTime.Location;
            }
        }

        /// <summary>
        /// Clock24, both seconds flags, OwnLocationName and DateFormat also raise evClockChanged;
        /// ClockName, ShowClockName, ShowDayOfWeek, DateSize and ShowMarkerBorder do not.
        /// </summary>
        internal bool Clock24
        {
            get { return clock24 ;}
            set
            {              
                clock24 = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.clock24);
                if (evClockChanged != null) evClockChanged(this, EventArgs.Empty);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        public string Ident { get { return ident; } }



        internal virtual bool ShowSecondsDigi
        {
            get { return showSecondsDigi; }
            set
            {
            
                showSecondsDigi = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.showSecondsDigi);
                if (evClockChanged != null) evClockChanged(this, EventArgs.Empty);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        internal virtual bool ShowSecondsAna
        {
            get { return showSecondsAna; }
            set
            {
                showSecondsAna = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.showSecondsAna);
                if (evClockChanged != null) evClockChanged(this, EventArgs.Empty);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        internal string OwnLocationName
        {
            get { return ownLocationName; }
            set
            {
                ownLocationName = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.showSecondsAna);
                if (evClockChanged != null) evClockChanged(this, EventArgs.Empty);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        internal string ClockName
        {
            get { return clockName; }
            set
            {
                clockName = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.none);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        internal bool ShowClockName
        {
            get { return showClockName; }
            set
            {
                showClockName = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.none);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }


        internal virtual DateSize DateSize
        {
            get { return dateSize; }
            set
            {
                dateSize = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.date);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        internal virtual DateFormat DateFormat
        {
            get { return dateFormat; }
            set
            {
                dateFormat = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.none);
                if (evClockChanged != null) evClockChanged(this, EventArgs.Empty);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }

        internal bool ShowDayOfWeek
        {
            get { return showDayOfWeek; }
            set
            {
                showDayOfWeek = value;
                if (evPropChanged != null) evPropChanged(EnPropChanged.showDayOfWeek);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }
        }



        /// <summary>
        /// Forwards to evInvalidateTime with thisObj as sender unless NoUpdate is set;
        /// BaseInvalidateLocation does the same for evInvalidateLocation.
        /// </summary>
        public virtual void BaseInvalidateTime(object thisObj)
        {
            if (evInvalidateTime != null && !noUpdate) evInvalidateTime(thisObj, EventArgs.Empty);
        }
        public virtual void BaseInvalidateLocation(object thisObj)
        {
            if (evInvalidateLocation != null && !noUpdate) evInvalidateLocation(thisObj, EventArgs.Empty);
        }


        internal void BaseInvalidateTotal()
        {
            if (!noUpdate)
            {
            }

        }

        /// <summary>
        /// Empty hooks for subclasses. The base calls InvalidateTotal when updates are switched
        /// back on and when the background changes, and InvalidateLocation when the alarm state
        /// changes and a control is present.
        /// </summary>
        public virtual void InvalidateTotal()
        {
        }

        internal virtual void InvalidateTime(object thisObj) { }
        internal virtual void InvalidateLocation(object thisObj) { }



        /// <summary>
        /// Stops every started alarm, with its beep and sound entries; it does nothing while no
        /// alarm is counted.
        /// </summary>
        public void PrepareRemove()
        {
            if (countAlarmStarted != 0) StopAllAlarms();
        }

        /// <summary>
        /// UTC offset of this clock minus that of the clock returned by evRefClock, each taken at
        /// its own local time. Example: this clock at UTC+2 and the reference at UTC-5 give 2 h -
        /// (-5 h) = 7 h. Without a handler a span of 10000 days is returned, and with several
        /// handlers only the last one's return value is used.
        /// </summary>
        internal TimeSpan TimeDiffRefClock
        {
            get
            {
                if (evRefClock == null) return new TimeSpan(10000, 0, 0, 0, 0);

                TimeSpan ut = locationData.UtcOffsetCalculated(DateTime, false);
                IScData sc = evRefClock();
                TimeSpan rt = sc.LocationData.UtcOffsetCalculated(sc.WorldTime.Time, false);
                return ut - rt;

            }
        }



        public IGridData GridData
        {
            get
            {
                return gridData;
            }
        }


        #endregion

        #region timer methods____________________________________________________________

        //timer

        public ScTimer ScTimerIntern
        {
            // Settable, so the timer set can be replaced; a location move clears whatever instance
            // is stored here.
            get { return scTimer; }
            set { scTimer = value;}
        }

        public IScTimer ScTimer { get { return scTimer; } }

        #endregion

        #region Individual Methods__________________________________________________________

        //alarm -------------

        private IAlarmTickSource alarmTickSource;

        /// <summary>
        /// Source of the alarm blink ticks; StartAlarm and StopAlarm return at once while it is
        /// null.
        /// </summary>
        public IAlarmTickSource AlarmTickSource
        {
            get
            {
                return alarmTickSource;
            }
            set
            {
                alarmTickSource = value;
            }
        }


        /// <summary>
        /// Registers a sound entry for this timer with the shared AlarmSoundManager on every call,
        /// but subscribes to the tick source and starts the beep only when the count rises from 0
        /// to 1. Each call has to be matched by a StopAlarm, or cleared by StopAllAlarms.
        /// </summary>
        public void StartAlarm(ITimerTime timerTime)
        {
            if (alarmTickSource == null) return;

            AlarmDescriptor alDs = new AlarmDescriptor(Convert.ToInt32(ident), timerTime.DateTime, false, City, timerTime.Remark);
            AlarmSoundManager.s_alarmSoundManager.AddAlarm(alDs);

            if (countAlarmStarted == 0)
            {
                SetAlarmOn();
                AlarmBeep.alarmBeep.StartBeep();
            }

            countAlarmStarted++;

        }


        internal void SetAlarmOn()
        {
            alarmTickSource.evTickAlarm += alarmTickSource_evTickAlarm;
        }

        /// <summary>
        /// The sound entry is removed before the count is checked, so it is withdrawn even when no
        /// alarm is counted. When the count falls back to 0, the blink subscription ends, alarmOn
        /// is reset, the beep stops and the clock is redrawn.
        /// </summary>
        public void StopAlarm(ITimerTime timerTime)
        {
            if (alarmTickSource == null) return;

            StopAlarmSound(timerTime);

            if (countAlarmStarted <= 0) return;

            countAlarmStarted--;
    
            if (countAlarmStarted == 0)
            {
                SetAlarmOff();
                alarmOn = false;
                AlarmBeep.alarmBeep.StopBeep();
                if (ctrl != null) InvalidateLocation(ctrl);
                if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
            }

        }

        internal void SetAlarmOff()
        {
            alarmTickSource.evTickAlarm -= alarmTickSource_evTickAlarm;
        }

        internal bool AlarmIsStarted
        {
            get {
                return countAlarmStarted != 0;
            }
        }

        /// <summary>
        /// Resets the count in one step instead of calling StopAlarm per timer, and removes a sound
        /// entry for every timer in scTimer, started or not. Both callers check for a non-zero
        /// count first, so SetAlarmOff follows an earlier SetAlarmOn.
        /// </summary>
        private void StopAllAlarms()
        {

            countAlarmStarted = 0;
            SetAlarmOff();
            alarmOn = false;
            AlarmBeep.alarmBeep.StopBeep();

            foreach (TimerTime tAlarm in scTimer) StopAlarmSound(tAlarm);

            if (ctrl != null) InvalidateLocation(ctrl);
            if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);

        }

        /// <summary>
        /// Builds a descriptor with the same ident, time and remark as StartAlarm but an empty city
        /// text, and asks the sound manager to remove it.
        /// </summary>
        private void StopAlarmSound(ITimerTime timerTime)
        {

            AlarmDescriptor alDs = new AlarmDescriptor(Convert.ToInt32(ident), timerTime.DateTime, false, "", timerTime.Remark);
            AlarmSoundManager.s_alarmSoundManager.RemoveAlarm(alDs);

        }




        /// <summary>
        /// Runs on each tick of the alarm source: onOff becomes the blink state read through
        /// ShowAlarm, and the clock is redrawn.
        /// </summary>
        private void alarmTickSource_evTickAlarm(bool onOff)
        {
            alarmOn = onOff;
            if (ctrl != null) InvalidateLocation(ctrl);
            if (evInvalidate != null && !noUpdate) evInvalidate(ctrl == null ? (object)this : (object)ctrl, EventArgs.Empty);
        }

        internal bool ShowAlarm { get { return alarmOn; } }




        /// <summary>
        /// For each timer, the timer's time and the clock's local time are both mapped onto a fixed
        /// date in 2000, so only the fields that matter for the repeat type are compared; the alarm
        /// starts while the local time lies within the 30 seconds after the timer time. Example: a
        /// daily timer at 07:15:00 and a local time of 07:15:20 map to 07:15:00 &lt;= 07:15:20 &lt;
        /// 07:15:30, so StartAlarm runs.
        /// </summary>
        internal void CheckTimer()
        {
            DateTime timeRef = new DateTime(0);
            DateTime timeRefExt = new DateTime(0);
            DateTime timeAct = new DateTime(0);

            int DayRef, DayAct;
            
            foreach (TimerTime tAlarm in scTimer)
            {
                switch(tAlarm.TimeType)
                {
                    case TimerTimeTypes.SingleTime:
                        timeRef = tAlarm.DateTime;
                        timeRefExt = timeRef.AddSeconds(30);
                        timeAct = worldTime.Time;
                        break;
                    // Hour is fixed at 1, so only minute and second count. A timer at mm:59:45
                    // gets a window ending at 02:00:15, which still covers 01:59:45 to 01:59:59.
                    case TimerTimeTypes.HourLy:
                        timeRef = new DateTime(2000, 1, 1, 1, tAlarm.DateTime.Minute, tAlarm.DateTime.Second);
                        timeRefExt = timeRef.AddSeconds(30);
                        timeAct = new DateTime(2000, 1, 1, 1, worldTime.Time.Minute, worldTime.Time.Second);
                        break;
                    case TimerTimeTypes.Dayly:
                        timeRef = new DateTime(2000, 1, 1, tAlarm.DateTime.Hour, tAlarm.DateTime.Minute, tAlarm.DateTime.Second);
                        timeRefExt = timeRef.AddSeconds(30);
                        timeAct = new DateTime(2000, 1, 1, worldTime.Time.Hour, worldTime.Time.Minute, worldTime.Time.Second);
                        break;
                    // The weekday is compared on its own; on any other day the timer is skipped,
                    // so its AlarmTriggered flag keeps its value.
                    case TimerTimeTypes.Weekly:
                        DayRef = (int)tAlarm.DateTime.DayOfWeek;
                        DayAct = (int)worldTime.Time.DayOfWeek;
                        timeRef = new DateTime(2000, 1, 1, tAlarm.DateTime.Hour, tAlarm.DateTime.Minute, tAlarm.DateTime.Second);
                        timeRefExt = timeRef.AddSeconds(30);
                        timeAct = new DateTime(2000, 1, 1, worldTime.Time.Hour, worldTime.Time.Minute, worldTime.Time.Second);
                        if (DayRef != DayAct) continue;
                        break;
                    case TimerTimeTypes.Monthly:
                        // January has 31 days, so any day number of the timer or of the current
                        // date fits.
                        timeRef = new DateTime(2000, 1, tAlarm.DateTime.Day, tAlarm.DateTime.Hour, tAlarm.DateTime.Minute, tAlarm.DateTime.Second);
                        timeRefExt = timeRef.AddSeconds(30);
                        timeAct = new DateTime(2000, 1, worldTime.Time.Day, worldTime.Time.Hour, worldTime.Time.Minute, worldTime.Time.Second);
                        break;
                    case TimerTimeTypes.Yearly:
                        // 2000 is a leap year, so a 29 February timer or current date can be
                        // built.
                        timeRef = new DateTime(2000, tAlarm.DateTime.Month, tAlarm.DateTime.Day, tAlarm.DateTime.Hour, tAlarm.DateTime.Minute, tAlarm.DateTime.Second);
                        timeRefExt = timeRef.AddSeconds(30);                        
                        timeAct = new DateTime(2000, worldTime.Time.Month, worldTime.Time.Day, worldTime.Time.Hour, worldTime.Time.Minute, worldTime.Time.Second);
                        break;

                }

                // A timer fires only inside its window, when switched on and not temporarily
                // blocked. AlarmTriggered stops it from firing again on later calls within the
                // same 30 seconds and is cleared once outside, so the next occurrence can fire;
                // Raised is set here but not cleared.
                if (timeRef <= timeAct && timeAct < timeRefExt && tAlarm.On && !tAlarm.TempBlocked)
                {
                    if (!tAlarm.AlarmTriggered)
                    {
                        StartAlarm(tAlarm);
                        tAlarm.AlarmTriggered = true;
                        tAlarm.Raised = true;
                    }
                }
                else if (tAlarm.AlarmTriggered) tAlarm.AlarmTriggered = false;

            }
        }
        #endregion

        #region Events and eventHandling___________________________________________________________

        /// <summary>
        /// Carries which option changed; changes coming from the visual data manager report
        /// EnPropChanged.visualData.
        /// </summary>
        public event DelPropChanged evPropChanged;

        /// <summary>
        /// The Add/Remove methods act on the same delegate fields that the copy constructor passes
        /// on.
        /// </summary>
        internal void AddEvPropertyChanged(DelPropChanged ev)
        {
            evPropChanged += ev;
        }

        internal void RemoveEvPropertyChanged(DelPropChanged ev)
        {
            evPropChanged -= ev;
        }

        /// <summary>
        /// Repaint request raised by the setters and by alarm changes; the sender is the hosting
        /// control when one was given, otherwise the clock.
        /// </summary>
        public event EventHandler evInvalidate;

        public event EventHandler evInvalidateTime;
        internal void AddEvInvalidateTime(EventHandler ev)
        {
            evInvalidateTime += ev;
        }

        internal void RemoveEvInvalidateTime(EventHandler ev)
        {
            evInvalidateTime -= ev;
        }


        internal void AddEvInvalidate(EventHandler ev)
        {
            evInvalidate += ev;
        }

        internal void RemoveEvInvalidate(EventHandler ev)
        {
            evInvalidate -= ev;
        }

        public event EventHandler evInvalidateLocation;

        public event EventHandler evClockChanged;

        public event EventHandler evLocationChanged;


        internal void AddEvClockChanged(EventHandler ev)
        {
            evClockChanged += ev;
        }

        internal void RemoveEvClockChanged(EventHandler ev)
        {
            evClockChanged -= ev;
        }

        internal void AddEvLocationChanged(EventHandler ev)
        {
            evLocationChanged += ev;
        }

        internal void RemoveEvLocationChanged(EventHandler ev)
        {
            evLocationChanged -= ev;
        }

        /// <summary>
        /// Supplies the clock that TimeDiffRefClock measures against.
        /// </summary>
        public event DelRefClock evRefClock;

        internal void AddEvRefClock(DelRefClock ev)
        {
            evRefClock += ev;
        }

        internal void RemoveEvRefClock(DelRefClock ev)
        {
            evRefClock -= ev;
        }

        #endregion

        #region clockType

        /// <summary>
        /// Read-only here; subclasses set the protected field, which defaults to Analog.
        /// </summary>
        public ClockType ClockType 
        {
            get { return clockType; }
        }


        #endregion

        #region visual data events

        /// <summary>
        /// Overridable reactions to the manager's full GUI update and scaling; both are empty in
        /// the base.
        /// </summary>
        protected virtual void visualDataManager_evUpdateGui()
        {
        }

        protected virtual void visualDataManager_evScaled(object sender, EventArgs e) { }

        /// <summary>
        /// Simple GUI updates and foreground changes only report visualData through evPropChanged,
        /// while a background change calls InvalidateTotal first.
        /// </summary>
        protected void visualDataManager_evSimpleUpdateGui(object sender, EventArgs e)
        {
            if (evPropChanged != null) evPropChanged(EnPropChanged.visualData);
        }

        private void visualDataManager_evBackgroundChanged(object sender, EventArgs e)
        {
            InvalidateTotal();
            if (evPropChanged != null) evPropChanged(EnPropChanged.visualData);
        }

        private void visualDataManager_evForegroundChanged(object sender, EventArgs e)
        {
            if (evPropChanged != null) evPropChanged(EnPropChanged.visualData);
        }

        #endregion

    }














}
