/*
 * Base class for combined clock controls. It owns the clock manager, a timer whose ticks advance
 * the clocks, and scale values that derived controls read. Init(null) replaces the manager built
 * in the constructor with one whose events are routed to the virtual handlers, and each of those
 * handlers raises evClocksChanged. Derived classes override the handlers to update their child
 * controls before that event is raised. Most virtual members here only store a value or return a
 * default such as false, 0 or null; derived classes supply layout, scaling, background painting
 * and the visual data manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.ScMan01;
using PrilaZo.Uni;
using PrilaZo.InterfVd;
using PrilaZo.TZones;

namespace PrilaZo.CombinedClocks
{
	/// <summary>
	/// The CombinedClockBase represents either a
	/// CombinedClock or a ListCombinedClock.
	/// </summary>
	public class CombinedClockBase : UserControl, ICombinedClock
	{
		/// <summary>
		/// Created in InitializeComponent but not started here; derived classes start it.
		/// </summary>
		protected System.Windows.Forms.Timer timerClock;
   		/// <summary>
   		/// The instance made by the constructor has no event handlers attached; only Init(null)
   		/// installs a manager whose events reach this class.
   		/// </summary>
   		protected ScManager01 scManager;
		protected MiddleBitmapData middleBitmapData;
		protected IVisualDataIntern mainVisualDataIntern;
		private SingleClockTypes singleClockType;

		private System.ComponentModel.IContainer components = null;
		protected float clockWidth = 1f;
		protected float clockHeight = 1f;
		protected float timeScale = 1f;
		protected float dateScale = 1f;
		protected float cityScale = 1f;
		protected float anaScale = 1f;
	
		/// <summary>
		/// Write-only through ShowFrame; CombinedClock.SetScaledControl reads it to choose between
		/// framed and full-picture placement.
		/// </summary>
		protected bool showFrame = true;

		public CombinedClockBase() : this(SingleClockTypes.main)
		{ 
		}

		public CombinedClockBase(SingleClockTypes singleClockType)
		{
			this.singleClockType = singleClockType;
			scManager = new ScManager01();
			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerClock = new System.Windows.Forms.Timer(this.components);
			this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
			// 
			// TimeClock
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CombinedClockBase";
			this.Size = new System.Drawing.Size(360, 232);
		}
		#endregion

		/// <summary>
		/// A non-null argument leaves the current manager and its handlers unchanged; only null
		/// builds and wires a new manager.
		/// </summary>
		public virtual void Init(ScManager01 scManager)
		{
			if (scManager == null) 
			{
				this.scManager = new ScManager01();
				this.scManager.evAddClocks	   +=  new ScManager01.DelAddClocks (scManager_evAddClocks);
				this.scManager.evRemoveClocks  +=  new ScManager01.DelRemoveClocks (scManager_evRemoveClocks);
				this.scManager.evExchangeClocks +=  new ScManager01.DelExchangeClocks (scManager_evExchangeClocks);
				this.scManager.evRenameClock +=  new ScManager01.DelRenameClock (scManager_evRenameClock);
				this.scManager.evLayout +=  new EventHandler(scManager_evLayout);
				this.scManager.evClockChanged +=  new EventHandler(scManager_evClockChanged);
			}
		}


		/// <summary>
		/// Exposes the manager through its interface view; ScManagerIntern gives the concrete type.
		/// </summary>
		public IScManager ScManager
		{
			get { return scManager.IScManagersImp; }
		}


		public ScManager01 ScManagerIntern
		{
			get { return scManager; }
		}


		public System.Windows.Forms.Timer TimerClock
		{
			get { return timerClock; }
		}

		#region Properties
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool GlobalUpdateSeconds
		{
			get	{ return scManager.GlobalUpdateSeconds; }
			set	{ scManager.GlobalUpdateSeconds = value; }
		}


		[System.ComponentModel.BrowsableAttribute(false)]
		public IVisualDataIntern MainVisualDataIntern
		{
			get {return mainVisualDataIntern;}
			set 
			{
				mainVisualDataIntern = value;
				// The manager also receives the color manipulation of the new visual data.
				scManager.MainBmColorMani = value.BmColorMani;
			}
		}


		[System.ComponentModel.BrowsableAttribute(false)]
		public virtual MiddleBitmapData MiddleBitmapData
		{
			get { return middleBitmapData; }
			set	{ middleBitmapData = value; }
		}
		#endregion

		#region Properties virtual
		/// <summary>
		/// Defaults that report no background and ignore writes; CombinedClock overrides them and
		/// stores the flags in the manager.
		/// </summary>
		public virtual bool UseBackgroundPic
		{
			get	{ return false; }
			set	{ }
		}

		public virtual bool UseBackgroundMarker
		{
			get	{ return false; }
			set	{ }
		}

		#endregion
	

		/// <summary>
		/// Derived overrides call these handlers first, so subscribers learn of a change before the
		/// child controls are updated.
		/// </summary>
		protected virtual void scManager_evAddClocks(Control[] ctrls, int[] inds)
		{
			if(this.evClocksChanged != null) evClocksChanged(this, EventArgs.Empty);
		}


		protected virtual void scManager_evRemoveClocks(Control[] ctrls, int[] inds)
		{
			if(this.evClocksChanged != null) evClocksChanged(this, EventArgs.Empty);
		}

		protected virtual void scManager_evExchangeClocks(Control sc01, Control sc02, int ind01, int ind02)
		{
			if(this.evClocksChanged != null) evClocksChanged(this, EventArgs.Empty);
		}

		protected virtual void scManager_evRenameClock(string clockNameOld, string clockNameNew)
		{
			if(this.evClocksChanged != null) evClocksChanged(this, EventArgs.Empty);
		}

		private void timerClock_Tick(object sender, EventArgs e)
		{
			// A null date with the tick type all asks the manager to advance every clock to the
			// current time.
			scManager.TickClocks(Utils01.dateTimeNull, TickType.all);
		}


		protected virtual void scManager_evLayout(object sender, System.EventArgs e)
		{}

		#region ICombinedClock Member

		/// <summary>
		/// Stored in the manager, so every control sharing that manager sees the same value.
		/// </summary>
		public virtual DateSize DateSize
		{
			get { return ScManager.DateSize; }
			set { ScManager.DateSize = value; }
		}


		public virtual float TimeScale
		{
			get { return timeScale; }
			set { timeScale = value; }
		}


		public virtual float DateScale
		{
			get { return dateScale; }
			set { dateScale = value; }
		}


		public virtual float CityScale
		{
			get { return cityScale; }
			set { cityScale = value; }
		}
	
	
		public virtual DateFormat DateFormat
		{
			get { return ScManager.DateFormat; }
			set 
			{ 
				ScManager.DateFormat = value;
				// A new date format can change text sizes, so scaling runs again.
				DoScale();
			}
		}


		public virtual float AnaScale
		{
			get { return anaScale; }
			set
			{
				anaScale = value;
			}
		}

		public virtual float ClockWidth
		{
			get { return clockWidth; }
			set
			{
				clockWidth = value;
			}
		}


		public virtual float ClockHeight
		{
			get { return clockHeight; }
			set
			{
				clockHeight = value;
			}
		}

		public virtual bool ShowDayOfWeek
		{
			get { return ScManager.ShowDayOfWeek; }
			set { ScManager.ShowDayOfWeek = value; }
		}


		public bool ShowFrame
		{
			set { showFrame = value; }

		}


		public SingleClockTypes SingleClockType
		{
			get { return singleClockType; }
		}


		/// <summary>
		/// Returns 0 and ignores writes unless a derived class supplies a layout.
		/// </summary>
		public virtual int ClocksInLine
		{
			get{return 0;}
			set{}
		}


		public event EventHandler evClocksChanged;

		protected void RaiseEventClocksChanged(object sender, EventArgs e)
		{
			if (evClocksChanged != null)
				evClocksChanged(sender, e);
		}

		/// <summary>
		/// Forwards the manager's own sender instead of this control.
		/// </summary>
		private void scManager_evClockChanged(object sender, EventArgs e)
		{
			RaiseEventClocksChanged(sender, e);
		}


		private float scale = 1;
		/// <summary>
		/// Layouter multiplies each clock's width and height by this value when it sizes the clock
		/// controls.
		/// </summary>
		public float ScaleClock
		{
			get { return scale; }
			set { scale = value;}
		}


		protected virtual void DoScale()
		{}



		/// <summary>
		/// Null here; a derived class that creates a visual data manager returns it.
		/// </summary>
		public virtual IVisualDataManager VisualDataManager
		{
			get {return null;}
		}
	
		#endregion

	}
}
