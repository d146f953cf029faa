/*
 * Holds the world clock's display settings and dialog positions, saves them by key, and pushes
 * each change into the running clock. A typical setter stores its field, forwards the value to the
 * combined clock or to the case's scaler, and then raises evUpdateGui, with DimensionChanged for
 * size and layout changes and FontChanged for appearance and window settings. Tray, autostart,
 * location selector and sound settings live in mainDoc and are only passed through. Neither
 * constructor sets combinedClock, so Init must run before any forwarding setter is used. After a
 * load, InitAfterLoadData pushes the clocks per line, the weekday display, the opacity and the
 * top-most state into the clock and the main window.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using PrilaZo.InterfSc;
using PrilaZo.CaseComp01;
using PrilaZo.LocationDbComp01;
using PrilaZo.LocationDbComp01.LocationMenu;
using PrilaZo.CombinedClocks;
using PrilaZo.Uni;
using PrilaZo.ScMan01;
using PrilaZo.ClockData;
using PrilaZo.Sound01;

namespace PrilaZo.WorldClock
{
    /// <summary>
    /// Doku pro cast serializace
    /// </summary>
    [Serializable]
    public class DataDoc : IDataDoc, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Settings of a new clock, where no saved document exists. Like a loaded document it gets
        /// Init from the form afterwards, so nothing is subscribed here. The values lie within the
        /// ranges of the option controls: scales are factors, opacity is a percentage, and -100
        /// marks a dialog position as not placed yet.
        /// </summary>
        public DataDoc(IMain main, IMainDoc mainDoc)
        {
            // main and mainDoc are set here, but combinedClock stays null until Init, so setters
            // that forward to the clock cannot be used before Init.
            this.main = main;
            this.mainDoc = mainDoc;

            scale = 1f;
            anaScale = 1f;
            clockWidth = 1f;
            clockHeight = 1f;
            timeScale = 1f;
            dateScale = 1f;
            cityScale = 1f;
            frameScale = 1f;

            clockType = ClockType.Analog;
            dateSize = DateSize.Big;
            dateFormat = DateFormat.International;
            showDayOfWeek = true;
            showFrame = true;
            clocksInLine = 3;

            opacity = 100;

            optionStartPosition = new Point(-100, -100);
            dsnStartPosition = new Point(-100, -100);
            monthCalendarStartPosition = new Point(-100, -100);
            yearCalendarStartPosition = new Point(-100, -100);
            timeCalculatorStartPositon = new Point(-100, -100);
            timerDlgStartPosition = new Point(-100, -100);
        }

        /// <summary>
        /// Runs after either constructor and wires the document to the live objects; a deserialized
        /// instance has no main or mainDoc until this call. Each call adds another handler to the
        /// location menu event, so calling it twice forwards each menu update twice.
        /// </summary>
        public void Init(IMain main, IMainDoc mainDoc)
        {
            this.main = main;
            this.mainDoc = mainDoc;

            this.combinedClock = main.CombinedClock;
            this.combinedClock = this.combinedClock;

            // Location menu changes reach the document's own listeners through
            // EvLocationMenuMangerUpdateGui as ItemChanged.
            LocationMenuManager.evUpdateGui +=new EventHandler(EvLocationMenuMangerUpdateGui);

            // Only the frame flag is applied to the case here, and only when a case exists; the
            // other stored values are pushed by InitAfterLoadData or by the setters.
            if (main.Case != null)
                main.Case.ShowFrame = this.showFrame;
        }
        IMain main;
        IMainDoc mainDoc;
        /// <summary>
        /// Cached from main.CombinedClock in Init; most setters forward to this reference rather
        /// than asking main again.
        /// </summary>
        ICombinedClock combinedClock;

        /// <summary>
        /// Scale factors: scale drives both the combined clock and the case's scaler, frameScale
        /// drives only the scaler, and the rest go to the combined clock.
        /// </summary>
        float scale;
        float anaScale;
        float clockWidth;
        float clockHeight;
        float timeScale;
        float dateScale;
        float cityScale;
        float frameScale;

        ClockType clockType;
        DateSize dateSize;
        DateFormat dateFormat;

		/// <summary>
		/// The public constructor does not set these, so a new document starts with an empty point
		/// and size.
		/// </summary>
		Point startPosition;
		Size startSize;
        bool showDayOfWeek;

        Point optionStartPosition;
		Point dsnStartPosition;
        Point monthCalendarStartPosition;
        Point yearCalendarStartPosition;
        Point timeCalculatorStartPositon;
        Point timerDlgStartPosition;

        /// <summary>
        /// Stored and saved with the document; nothing in this class reads it.
        /// </summary>
        Size primaryMonitorSize;
        bool showFrame;
        bool fullScreen;
        int clocksInLine;

        /// <summary>
        /// The normal scale and client rectangle are plain storage; they are not saved and not
        /// pushed anywhere.
        /// </summary>
        float normalScale;
        Rectangle normalClientRect;
        int opacity;
        bool topMost;
        bool maxOpacityWithMouse;

		public Point StartPosition
		{
			get
			{
				return startPosition;
			}
			set
			{
				startPosition = value;
			}
		}

		public Size StartSize
		{
			get
			{
				return startSize;
			}
			set
			{
				startSize = value;
			}
		}

		public Point OptionStartPosition
		{
			get
			{
				return optionStartPosition;
			}
			set
			{
				optionStartPosition = value;
			}
		}

		public Point DsnStartPosition
		{
			get
			{
				return dsnStartPosition;
			}
			set
			{
				dsnStartPosition = value;
			}
		}

		public Point MonthCalendarStartPosition
		{
			get
			{
				return monthCalendarStartPosition;
			}
			set
			{
				monthCalendarStartPosition = value;
			}
		}

        public Point YearCalendarStartPosition
        {
            get
            {
                return yearCalendarStartPosition;
            }
            set
            {
                yearCalendarStartPosition = value;
            }
        }
        
		public Size PrimaryMonitorSize
		{
			get
			{
				return primaryMonitorSize ;
			}
			set
			{
				primaryMonitorSize = value ;
			}
		}

        /// <summary>
        /// The value is kept in mainDoc; a write raises evShowInTrayBar rather than evUpdateGui,
        /// even when the value does not change.
        /// </summary>
        public bool ShowInTrayBar 
        { 
            get
            {
                return mainDoc.ShowInTrayBar;
            }
            set
            {
                mainDoc.ShowInTrayBar = value;
                if(evShowInTrayBar != null)
                    evShowInTrayBar(this, new EventArgs());
            }
        }
        public bool AutoStart { get => mainDoc.AutoStart; set => mainDoc.AutoStart = value; }

        /// <summary>
        /// The same factor goes to the combined clock and to the case's scaler, so the two stay in
        /// step; main.Case must not be null here.
        /// </summary>
        public float Scale
        {
            get
            {
                return scale;
            }

            set
            {
                scale = value;
                this.combinedClock.ScaleClock = value;
                this.main.Case.Scaler.ScaleFactor = value;

				if(evUpdateGui != null)
					evUpdateGui(this, UpdateIds.DimensionChanged);	
            }
        }

        public float AnaScale
        {
            get
            {
                return anaScale;
            }
            set
            {
                anaScale = value;
                combinedClock.AnaScale = anaScale;

                // Writes the current factor back twice, first raised by 0.001 and then lowered
                // again (1.0 becomes 1.001 and then about 1.0). The net factor is unchanged, but
                // the scaler receives two assignments after the clock's new analog scale is set.
                main.Case.Scaler.ScaleFactor = main.Case.Scaler.ScaleFactor + 0.001;
                main.Case.Scaler.ScaleFactor = main.Case.Scaler.ScaleFactor - 0.001;
                
                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.DimensionChanged);
            }
        }

        public float ClockWidth
        {
            get
            {
                return clockWidth;
            }
            set
            {
                clockWidth = value;
                combinedClock.ClockWidth = clockWidth;

                // Same two-step write as in AnaScale, with a step of 0.01, made after the new
                // width reaches the clock.
                main.Case.Scaler.ScaleFactor = main.Case.Scaler.ScaleFactor + 0.01;
                main.Case.Scaler.ScaleFactor = main.Case.Scaler.ScaleFactor - 0.01;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.DimensionChanged);
            }
        }

        public float ClockHeight
        {
            get
            {
                return clockHeight;
            }
            set
            {
                clockHeight = value;
                combinedClock.ClockHeight = clockHeight;

                // Same two-step write as in ClockWidth, made after the new height reaches the
                // clock.
                main.Case.Scaler.ScaleFactor = main.Case.Scaler.ScaleFactor + 0.01;
                main.Case.Scaler.ScaleFactor = main.Case.Scaler.ScaleFactor - 0.01;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.DimensionChanged);
            }
        }

        /// <summary>
        /// Text size settings such as this one go only to the combined clock and report
        /// FontChanged, not DimensionChanged.
        /// </summary>
        public float TimeScale
        {
            get
            {
                return timeScale;
            }
            set
            {
                timeScale = value;
                combinedClock.TimeScale = value;

                if(evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);	
            }
        }

        public float DateScale
        {
            get
            {
                return dateScale;
            }
            set
            {
                dateScale = value;
                combinedClock.DateScale = value;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);
            }
        }

        public float CityScale
        {
            get
            {
                return cityScale;
            }
            set
            {
                cityScale = value;
                combinedClock.CityScale = value;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);
            }
        }

        public float FrameScale
        {
            get
            {
                return frameScale;
            }
            set
            {
                frameScale = value;
                // The frame factor goes only to the case's scaler; the combined clock does not
                // receive it.
                this.main.Case.Scaler.FrameScaleFactor = value;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.DimensionChanged);
            }
        }

        public ClockType ClockType
        {
            get
            {
                return clockType;
            }
            set
            {
                clockType = value;
                // The clock type is applied through the clock's ScManager rather than through a
                // property of the combined clock.
                this.combinedClock.ScManager.CurrentClockType = value;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);
            }
        }

        public DateSize DateSize
        {
            get
            {
                return dateSize;
            }
            set
            {
                dateSize = value;
                combinedClock.DateSize = dateSize;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);
            }
        }

        public DateFormat DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
                combinedClock.DateFormat = dateFormat;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);
            }
        }

        public bool ShowDayOfWeek
        {
            get
            {
                return showDayOfWeek;
            }

            set
            {
                showDayOfWeek = value;
                combinedClock.ShowDayOfWeek = value;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.FontChanged);
            }
        }

        public bool ShowFrame
        {
            get
            {
                return showFrame;
            }
            set
            {
                showFrame = value;
                // The frame flag goes to both the case and the clock, read from main.CombinedClock
                // rather than from the cached field.
                main.Case.ShowFrame = showFrame;
                main.CombinedClock.ShowFrame = showFrame;

                // The factor is saved, raised by about 0.1 and then restored to the exact saved
                // value, so the scaler sees two writes while ending where it started.
                double savedScaleFactor = main.Case.Scaler.ScaleFactor;
				main.Case.Scaler.ScaleFactor = (savedScaleFactor+ 0.1f);
                main.Case.Scaler.ScaleFactor = savedScaleFactor;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.DimensionChanged);
            }
        }

        public bool FullScreen
        {
            get
            {
                return fullScreen;
            }
            set
            {
                // Full screen state is not saved; listeners get the new value through
                // evFullScreenChanged, even when it equals the old one.
                fullScreen = value;

                if (evFullScreenChanged != null)
                    evFullScreenChanged(value);
            }
        }

        public float NormalScale
        {
            get
            {
                return normalScale;
            }
            set
            {
                normalScale = value;
            }
        }

        public Rectangle NormalClientRect
        {
            get
            {
                return normalClientRect;
            }
            set
            {
                normalClientRect = value;
            }
        }
        public event DelFullScreen evFullScreenChanged;
        
        /// <summary>
        /// Kept in mainDoc, with no event raised here.
        /// </summary>
        public int ShowClockTempTime
		{
			get			
			{
                return mainDoc.ShowClockTempTime;
			}
			
			set
			{
                mainDoc.ShowClockTempTime = value;
			}
		}

        /// <summary>
        /// The count goes to the combined clock for its layout; it is also pushed again by
        /// InitAfterLoadData after a load.
        /// </summary>
        public int ClocksInLine
        {
            get
            {
                return clocksInLine;
            }
            set
            {
                clocksInLine = value;
                combinedClock.ClocksInLine = value;

                if (evUpdateGui != null)
                    evUpdateGui(this, UpdateIds.DimensionChanged);
            }
        }

        /// <summary>
        /// Pushes the loaded values that the deserializing constructor only stores. It needs Init
        /// first, because it uses combinedClock and main. For example, an opacity of 75 becomes a
        /// window opacity of 0.75.
        /// </summary>
        internal void InitAfterLoadData()
        {
            this.combinedClock.ClocksInLine = this.clocksInLine;
            this.combinedClock.ShowDayOfWeek = this.showDayOfWeek;
            this.main.Opacity = (double)this.opacity / 100.0;
            this.main.TopMost = this.topMost;
        }

		public int Opacity
		{
			get
			{
				return opacity;
			}

			set
			{
				opacity = value;
                // The setting is a whole percentage; the cast avoids integer division, so 60
                // becomes 0.6 rather than 0.
                main.Opacity = (double)value/100.0;

				if(evUpdateGui != null)
					evUpdateGui(this, UpdateIds.FontChanged);	
			}
		}

		public bool TopMost
		{
			get
			{
				return topMost;
			}

			set
			{
				topMost = value;
                main.TopMost = value;

				if(evUpdateGui != null)
					evUpdateGui(this, UpdateIds.FontChanged);	
			}
		}

		/// <summary>
		/// Only stored and announced; this class does not change the window opacity for this flag.
		/// </summary>
		public bool MaxOpacityWithMouse
		{
			get
			{
				return maxOpacityWithMouse;
			}

			set
			{
				maxOpacityWithMouse = value;
				if(evUpdateGui != null)
					evUpdateGui(this, UpdateIds.FontChanged);	
			}
		}

        public event EventHandler evShowInTrayBar;
        public IMainDoc MainDoc => mainDoc;

        /// <summary>
        /// These location selector settings are passed straight through to mainDoc and raise no
        /// event.
        /// </summary>
        public DateFormat LocationSelectorDateFormat 
        { 
            get => mainDoc.LocationSelectorDateFormat;
            set => mainDoc.LocationSelectorDateFormat = value;
        }

        /// <summary>
        /// The property name keeps the same spelling as its field and its serialization key.
        /// </summary>
        public Point TimeCalculatorStartPositon 
        { 
            get { return timeCalculatorStartPositon; }
            set { timeCalculatorStartPositon = value; }
        }

        public Point TimerDlgStartPosition 
        { 
            get => timerDlgStartPosition;
            set => timerDlgStartPosition = value;
        }
        /// <summary>
        /// Returned from mainDoc on each call, so it follows whatever mainDoc holds.
        /// </summary>
        public LocationMenuManager LocationMenuManager => mainDoc.LocationMenuManager;

        public bool LocationSelector24Hours
        { 
            get => mainDoc.LocationSelector24Hours;
            set => mainDoc.LocationSelector24Hours = value;
        }

        public bool TimeZoneCorrection24Hours
        { 
            get => mainDoc.TimeZoneCorrection24Hours;
            set => mainDoc.TimeZoneCorrection24Hours = value;
        }

        public SoundDescriptor SoundDescriptor => mainDoc.SoundDescriptor;

        /// <summary>
        /// Forwards with the menu manager as sender, not this document, and tags the update as
        /// ItemChanged.
        /// </summary>
        private void EvLocationMenuMangerUpdateGui(object sender, EventArgs e)
		{
			if(evUpdateGui != null)
				evUpdateGui(sender, UpdateIds.ItemChanged);	
		}

        /// <summary>
        /// Listeners receive an UpdateIds value telling whether dimensions, fonts or a location
        /// item changed.
        /// </summary>
        public event DelUpdateGui evUpdateGui;
        #region Serialize
        /// <summary>
        /// Writes the persisted settings by key; the keys must stay spelled as they are, including
        /// timeCalculatorStartPositon, or existing saved files stop matching. Values delegated to
        /// mainDoc, the full screen state and the normal scale and rectangle are not written here.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info,  StreamingContext context)
        {
            // The monitor size goes through its property; all other values are taken from the
            // fields, and the key order here does not affect loading, which looks values up by
            // name.
            info.AddValue("primaryMonitorSize", this.PrimaryMonitorSize);
            info.AddValue("startPosition", startPosition);
            info.AddValue("startSize", startSize);
            
            info.AddValue("scale", scale);
            info.AddValue("frameScale", frameScale);

            info.AddValue("clockType", clockType);
            info.AddValue("dateSize", dateSize);
            info.AddValue("dateFormat", dateFormat);
            info.AddValue("showFrame", showFrame);

            info.AddValue("optionStartPosition", optionStartPosition);
            info.AddValue("monthCalendarStartPosition", monthCalendarStartPosition);
            info.AddValue("yearCalendarStartPosition", yearCalendarStartPosition);
            info.AddValue("dsnStartPosition", dsnStartPosition);
            info.AddValue("clocksInLine", clocksInLine);
            info.AddValue("opacity", opacity);
            info.AddValue("topMost", topMost);
            info.AddValue("maxOpacityWithMouse", maxOpacityWithMouse);

            info.AddValue("timeCalculatorStartPositon", timeCalculatorStartPositon);
            info.AddValue("timerDlgStartPosition", timerDlgStartPosition);
            
            info.AddValue("showDayOfWeek", showDayOfWeek);
            info.AddValue("anaScale", anaScale);
            info.AddValue("timeScale", timeScale);
            info.AddValue("dateScale", dateScale);
            info.AddValue("cityScale", cityScale);
            info.AddValue("clockWidth", clockWidth);
            info.AddValue("clockHeight", clockHeight);
        }

        /// <summary>
        /// Reads the keys written by GetObjectData. main, mainDoc and combinedClock stay unset
        /// until Init.
        /// </summary>
        protected DataDoc(SerializationInfo info, StreamingContext context)
        {
            // Every key is required, because a missing key makes SerializationInfo throw, so a
            // stream lacking any of these names fails to load. Each read must use the type that
            // was written, for example GetSingle for the float scales.
            primaryMonitorSize = (Size)info.GetValue("primaryMonitorSize", typeof(Size));
            startPosition = (Point)info.GetValue("startPosition", typeof(Point));
            startSize = (Size)info.GetValue("startSize", typeof(Size));

            scale = info.GetSingle("scale");
            frameScale = info.GetSingle("frameScale");

            clockType = (ClockType)info.GetValue("clockType", typeof(ClockType));
            dateSize = (DateSize)info.GetValue("dateSize", typeof(DateSize));
            dateFormat = (DateFormat)info.GetValue("dateFormat", typeof(DateFormat));
            showFrame = info.GetBoolean("showFrame");

            optionStartPosition = (Point)info.GetValue("optionStartPosition", typeof(Point));
            monthCalendarStartPosition = (Point)info.GetValue("monthCalendarStartPosition", typeof(Point));
            yearCalendarStartPosition = (Point)info.GetValue("yearCalendarStartPosition", typeof(Point));
            dsnStartPosition = (Point)info.GetValue("dsnStartPosition", typeof(Point));
            clocksInLine = info.GetInt32("clocksInLine");
            opacity = info.GetInt32("opacity");
            topMost = info.GetBoolean("topMost");
            maxOpacityWithMouse = info.GetBoolean("maxOpacityWithMouse");

            // The key keeps the same spelling used when writing; a different spelling here would
            // not find the stored value.
            timeCalculatorStartPositon = (Point)info.GetValue("timeCalculatorStartPositon", typeof(Point));
            timerDlgStartPosition = (Point)info.GetValue("timerDlgStartPosition", typeof(Point));

            showDayOfWeek = info.GetBoolean("showDayOfWeek");
            anaScale = info.GetSingle("anaScale");
            timeScale = info.GetSingle("timeScale");
            dateScale = info.GetSingle("dateScale");
            cityScale = info.GetSingle("cityScale");
            clockWidth = info.GetSingle("clockWidth");
            clockHeight = info.GetSingle("clockHeight");
        }

        /// <summary>
        /// Nothing runs here; the loaded values reach the clock only through Init and
        /// InitAfterLoadData.
        /// </summary>
        public void OnDeserialization(object sender)
        {
        }

        #endregion Serialize

        /// <summary>
        /// Nested in DataDoc and used by evFullScreenChanged, so handlers get the new full screen
        /// state as a bool.
        /// </summary>
        public delegate void DelFullScreen(bool fullScreen);
    }
}
