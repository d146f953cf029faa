/*
 * Keeps an ordered collection of single clocks and pushes shared display settings onto every
 * clock: existing clocks when a setter runs, and later clocks through fields that AddClock copies.
 * AddClock, RemoveClocks, RenameClock and ExchangeClocks first check clock names, then change the
 * collection and report controls and indices through the host's delegates, followed by a full
 * redraw of all clocks. TickClocks is driven either by a timer (default DateTime) or by an
 * explicit start time, and it chooses hour, minute or second granularity by comparing with the
 * first clock's stored time. Each clock reports property changes back, which recomputes six
 * aggregate flags and raises evAllScPropChanged only when one of them flips.
 */
using System;
using System.Collections;
using System.Drawing; 
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

using PrilaZo.Uni; 
using PrilaZo.SingleClocks.BaseClocks;
using PrilaZo.InterfSc;
using PrilaZo.TZones;
using PrilaZo.ColorSystem; 

namespace PrilaZo.ScMan01 {
// ScManager_01_BaseInterfaces

public class ScManager01 : SingleClockCollection, IAlarmTickSource  
{
	[DllImportAttribute("user32.dll")]
	public static extern uint SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
	private const int WM_RBUTTONDOWN = 0x204;

	/// <summary>
	/// Created in the constructor with this manager as its argument and exposed through
	/// IScManagersImp.
	/// </summary>
	IScManagerImplem iscManagerImp;
	/// <summary>
	/// Remembered so AddClock can give clocks added later the current setting.
	/// </summary>
	private bool showClockName = false;
	/// <summary>
	/// One tooltip instance is shared by every clock created in AddClock.
	/// </summary>
	ToolTip toolTip;

	/// <summary>
	/// Built once for the en-US culture and handed to each new clock in AddClock.
	/// </summary>
	DateTimeFormatInfo dateTimeFormatInfo_Us;

	// protected fields (currentClockType, DateSizes ...) ***************************************

	protected ClockType currentClockType = ClockType.Analog;	// neaded for other clock types !

	/// <summary>
	/// These three defaults are copied into each new clock by AddClock and are updated by the
	/// matching setters below.
	/// </summary>
	protected DateSize dateSize = DateSize.Big;         
	protected DateFormat dateFormat = DateFormat.International;       
	protected bool showDayOfWeek = true;                              


	// fields using not for all = over SingleClocks **************************
	private bool useBackgroundPic = false;

	/// <summary>
	/// Copied into each clock only when it is created, so set it before adding clocks; changing it
	/// later does not reach existing clocks.
	/// </summary>
	private IVisualDataManager visualDataManager;

	// not Clock apecific =  Events for Scrollbars, ContextMenu

	public delegate void DelAddClocks(Control[] ctrls, int[] inds);
	/// <summary>
	/// Invoked with the new clocks' controls and their collection indices, by AddClock unless
	/// noUpdateEvent is set, and by UpdateAddedClocks; it is called without a null check.
	/// </summary>
	public DelAddClocks evAddClocks;

	public delegate void DelRemoveClocks(Control[] ctrls, int[] inds);
	/// <summary>
	/// Receives the removed controls and each one's index as it was before the removal call
	/// started.
	/// </summary>
	public DelRemoveClocks evRemoveClocks;

	public delegate void DelRenameClock(string clockNameOld, string ClockNameNew);
	/// <summary>
	/// Invoked only when assigned, after the clock's name has already changed.
	/// </summary>
	public DelRenameClock evRenameClock;

	public delegate void DelExchangeClocks(
		Control sc01, Control sc02, int ind01, int ind02);
	/// <summary>
	/// Receives both controls and their indices from before the swap.
	/// </summary>
	public DelExchangeClocks evExchangeClocks;


	// Alarm
	private DelTickAlarm delTickAlarm;
	/// <summary>
	/// Raised from timer ticks in TickClocks: with true on the seventh call and with false on the
	/// tenth, after which the counter restarts.
	/// </summary>
	public event DelTickAlarm evTickAlarm
	{
		add { delTickAlarm += value; }
		remove {delTickAlarm -= value;}
	}

	// Layout, Position

	private bool globalUpdateSeconds = true;

	/// <summary>
	/// Raised by the CurrentClockType setter without a null check, so a handler must be attached
	/// before the type changes.
	/// </summary>
	private EventHandler delLayOutChange;
	public event EventHandler evLayout
	{
		add { delLayOutChange += value; }
		remove { delLayOutChange -= value; }
	}

	public delegate void DelTimeChanged(TickType tickType);

	/// <summary>
	/// Raised after all clocks have received a tick, carrying the granularity that was applied.
	/// </summary>
	private DelTimeChanged delTimeChanged;
	public event DelTimeChanged evTimeChanged
	{ 
		add { delTimeChanged += value;	}
		remove { delTimeChanged -= value;	}
	}

	/// <summary>
	/// Receives the collection position of the clock that raised evInvalidate.
	/// </summary>
	public DelClockInvalidate evClockInvalidate;
	public delegate void DelClockInvalidate(int index);

	/// <summary>
	/// Raised by CheckAllClocksForAttributes only when at least one aggregate flag changed value.
	/// </summary>
	public EventHandler evAllScPropChanged; 

 
	//*********************************************************************************

	public ScManager01()
	{
		iscManagerImp = new IScManagerImplem(this);

		toolTip = new ToolTip();

		toolTip.InitialDelay = 500;
		toolTip.AutoPopDelay = 2500; 
		toolTip.ReshowDelay = 100; 
		toolTip.ShowAlways = true;

		// A fixed en-US format lets clocks format dates independently of the current UI culture.
		dateTimeFormatInfo_Us = new CultureInfo("en-US").DateTimeFormat;    
	}
 
	public IScManagerImplem IScManagersImp
	{
		get {return iscManagerImp;}
	}


	public Control GetAsControl(int index)
	{
		return this[index].GetControl();
	}


	// fixed properties ***************************************************************************
	public ClockType CurrentClockType 
	{
		get	{return currentClockType; }
		set
		{
			// Each clock is switched before the field is stored and the layout event fires, so
			// handlers see clocks that already have the new type.
			foreach (ISingleClock isc in this)
			{ 
				isc.ChangeClockType(value);
			}
			currentClockType = value;

			delLayOutChange(this, EventArgs.Empty); 	
		}
	}
 
	public bool ShowClockName
	{
		get {return showClockName;}
		set
		{
			showClockName = value;
			foreach (ISingleClock isc in this)
			{
				isc.ScProp.ShowClockName = value;
			}
		}
	}


	public DateSize DateSize
	{ 
		// Reads from the first clock, so it requires at least one clock in the collection.
		get { return this[0].ScProp.DateSize; }
		set
		{
			foreach (ISingleClock isc in this)
			{
				isc.ScProp.DateSize = value;
				// The field is assigned inside the loop, so with no clocks present the value is
				// not stored for later AddClock calls; the same holds for DateFormat and
				// ShowDayOfWeek.
				dateSize = value;
			}
		}
	}       

	public DateFormat DateFormat
	{ 
		get { return this[0].ScProp.DateFormat; }
		set
		{
			foreach (ISingleClock isc in this)
			{
				isc.ScProp.DateFormat = value;
				dateFormat = value;
			}
		}
	} 


	public bool ShowDayOfWeek
	{
		get  {return this[0].ScProp.ShowDayOfWeek;}
		set
		{
			foreach (ISingleClock isc in this)
			{
				isc.ScProp.ShowDayOfWeek = value;
				showDayOfWeek = value;
			}
		}
	}

	// background Pic *********************************************************************
	public bool UseBackgroundPic
	{
		get {return useBackgroundPic;}
		set 
		{
			useBackgroundPic = value;
			foreach(ISingleClock isc in this)
			{
				isc.UseBackgroundPic = value;
			}
		}
	}

	
	public bool UseBackgroundMarker
	{
		// Has no backing field; AddClock does not set this flag on new clocks.
		get { return this[0].UseBackgroundMarking; }
		set
		{
			foreach (ISingleClock isc in this)
			{
				isc.UseBackgroundMarking = value;
			}
		}
	}


	public IVisualDataManager VisualDataManager
	{
		set {visualDataManager = value;}
	}


	private ColorManipulator mainBmColorMani = null;
	public ColorManipulator MainBmColorMani
	{
		get {return mainBmColorMani;}
		set
		{
			// Stored so that clocks added later receive the same manipulator.
			mainBmColorMani = value;
			foreach (ISingleClock isc in this)
			{
				isc.MainBmColorMani = mainBmColorMani;
			}
		}
	}


	/// <summary>
	/// Called after every add, remove and exchange, because positions change for all clocks and not
	/// only for the affected ones.
	/// </summary>
	private void AllSingleClocksInvalidateTotal()
	{
		foreach (ISingleClock isc in this)
			isc.InvalidateTotal();
	}


	//  Layout, Position ##############################################################

	public bool GlobalUpdateSeconds
	{
		// Read by TickClocks to decide whether second ticks raise evTimeChanged.
		get { return globalUpdateSeconds; }
		set { globalUpdateSeconds = value; }
	}


	/// <summary>
	/// Completes a batch created with AddClock(..., noUpdateEvent: true, ...): one evAddClocks call
	/// for all the controls, a full redraw, and only then NoUpdate is cleared on the new clocks.
	/// </summary>
	public void UpdateAddedClocks(ISingleClock[] scs, int[] inds)
	{
		Control[] ctrls = new Control[scs.Length];
		int iCtrl = 0;
		foreach (ISingleClock isc in scs)
			ctrls[iCtrl++] = isc.GetControl();
		evAddClocks(ctrls, inds);

		AllSingleClocksInvalidateTotal();

		foreach (ISingleClock isc in scs)
			isc.NoUpdate = false;
	}


	/// <summary>
	/// Method for add in UI
	/// </summary>
	public ISingleClock AddClock(string clockName, SingleClockTypes singleClockType)
	{
		int dummyInd;
		// The index is not needed by UI callers, so it is discarded.
		return AddClock(clockName, singleClockType, false, out dummyInd);
	}

	/// <summary>
	/// add clocks and call events after adding
	/// or create clocks for restore and update at once
	/// </summary>
	public ISingleClock AddClock(string clockName, SingleClockTypes singleClockType, bool noUpdateEvent, out int index)
	{
		// check: if yet exist
		foreach (ISingleClock isc in this)
		{
			// The case-sensitive name comparison enforces unique clock names, which RemoveClocks,
			// RenameClock and ExchangeClocks rely on to find clocks.
			if (isc.ScProp.ClockName == clockName)
				throw new ApplicationException
					("ScManager::AddClock ClockName yet exists");
		}

		ISingleClock newSc = null;

		// create clock
		switch (currentClockType)
		{
			case ClockType.Analog:
				// All three branches create the clock the same way and differ only in the clock
				// type applied.
				newSc = SingleClockCreator.NewSingleClock(singleClockType);
				newSc.VisualDataManager = visualDataManager;
				newSc.ChangeClockType(ClockType.Analog);
				break;
			case ClockType.Digital:
				newSc = SingleClockCreator.NewSingleClock(singleClockType);
				newSc.VisualDataManager = visualDataManager;
				newSc.ChangeClockType(ClockType.Digital);
				break;
			case ClockType.AnalogDigital:
				newSc = SingleClockCreator.NewSingleClock(singleClockType);
				newSc.VisualDataManager = visualDataManager;
				newSc.ChangeClockType(ClockType.AnalogDigital);
				break;
		}

		//set clock properites #####################################################

		//1.
		newSc.ToolTip = toolTip; 
		// The clock starts with the current time, so it has a value before its first tick.
		newSc.DateTimeFormatInfo_Us = dateTimeFormatInfo_Us; 

		// 2.
		newSc.DateTimeUtc = TimeBase.UtcNow;

		//3. for added Clocks too 
 		newSc.ScProp.ClockName = clockName;
		// Stored manager-wide settings are copied so a new clock matches the existing ones.
		newSc.ScProp.DateSize = dateSize;
		newSc.ScProp.DateFormat = dateFormat;
		newSc.ScProp.ShowDayOfWeek = showDayOfWeek;
		newSc.ScProp.ShowClockName = showClockName;

		// 4.
		newSc.MainBmColorMani = mainBmColorMani;
		newSc.UseBackgroundPic = useBackgroundPic;
		// Registers this manager as the clock's IAlarmTickSource.
		newSc.AlarmTickSource = this;

		// no evAddClocks has to triggered ?
		if (noUpdateEvent) 
			newSc.NoUpdate = true;

		// The index is the count before Add, so it is the new clock's position: with 3 clocks, the
		// new one gets index 3.
		index = this.Count;
		Add(newSc);


		// call in clock resizig loop
		if (!noUpdateEvent)
		{
			evAddClocks(new Control[] { newSc.GetControl() }, new int[]{index});
			
			AllSingleClocksInvalidateTotal();
		}

		// event handle
		newSc.evPropChanged += new DelPropChanged(sc_evPropChanged);
		newSc.evInvalidate += new EventHandler(sc_evInvalidate);
		newSc.evRefClock += new DelRefClock(sc_evRefClock);
		newSc.evClockChanged += new EventHandler(sc_evClockChanged);

		// Includes the new clock in the aggregate flags, which may raise evAllScPropChanged.
		CheckAllClocksForAttributes();

		return newSc;
	}


	//*****************************************************************************


	public void Clear()
	{
		if (this.Count == 0)
			return;

		// All names are gathered first so a single RemoveClocks call produces one evRemoveClocks
		// for all clocks.
		string[] remClockNames = new string[this.Count];
		int iClockName = 0;
		foreach (ISingleClock isc in this)
			remClockNames[iClockName++] = isc.ScProp.ClockName;
		RemoveClocks(remClockNames);
	}


	public void RemoveClocks(string[] clockNames)
	{
		if (clockNames.Length == 0) return;

		// A snapshot keeps the enumeration stable while clocks are removed and fixes the indices
		// reported to evRemoveClocks.
		ISingleClock[] scs = new ISingleClock[this.Count];
		CopyTo(scs);

		if (clockNames.Length > scs.Length)
			throw new ApplicationException
				("ScManager::RemoveClocks : There are more clocks to remove then exist");

		// double clockNames ?
		ArrayList arr = new ArrayList();   
		// A quadratic duplicate check; any repeated name rejects the whole call before anything is
		// removed.
		foreach (string clockName in clockNames)
		{
			if (arr.IndexOf(clockName) != -1)
				throw new ApplicationException
					("ScManagr::RemoveClocks : clockNames are double");         

			arr.Add(clockName);
		}            

		// check all exist clockNames
		int iClockCount = 0;
		// Because names are distinct and clock names are unique, the count reaches the array
		// length only if every name exists.
		foreach (string remClockName in clockNames)
		{
			foreach (ISingleClock sc in scs)
				if (sc.ScProp.ClockName == remClockName)
				{
					iClockCount++;
					break;
				}
		}
		if (iClockCount != clockNames.Length)
			throw new ApplicationException
				("ScManager::RemoveClocks : there are clocknames which not exist");


		Control[] ctrls = new Control[clockNames.Length];
		ISingleClock[] remScs = new ISingleClock[clockNames.Length];
		int[] inds = new Int32[clockNames.Length];

		// do it
		int i = 0, j = 0;
		int iSc;
		foreach (string remClockName in clockNames)
		{ 
			iSc = 0;
			foreach (ISingleClock sc in scs)
			{
				if (sc.ScProp.ClockName == remClockName)
				{
					// The index comes from the snapshot, so removing B and D from [A,B,C,D]
					// reports {1,3}, not {1,2}.
					inds[j] = iSc;  // for evRemoveClocks

					// These two handlers are detached before the clock leaves the collection;
					// evPropChanged and evRefClock stay attached until after evRemoveClocks and
					// the redraw.
					sc.evInvalidate -= new EventHandler(sc_evInvalidate);
					sc.evClockChanged -= new EventHandler(sc_evClockChanged);

					sc.PrepareRemove();

					this.Remove(sc);

					remScs[i] = sc;
					ctrls[i++] = sc.GetControl();                           

					j++;
					break;
				}
				iSc++;
			}  
		}
		evRemoveClocks(ctrls, inds);

		AllSingleClocksInvalidateTotal();

		foreach (ISingleClock sc in remScs)
		{
			sc.evPropChanged -= new DelPropChanged(sc_evPropChanged);
			sc.evRefClock -= new DelRefClock(sc_evRefClock);
		}

		// Recomputes the flags without the removed clocks.
		CheckAllClocksForAttributes();
	}


	public void RenameClock(string clockNameOld, string clockNameNew)
	{
		ISingleClock sc = null;
		foreach (ISingleClock rsc in this)
			if (rsc.ScProp.ClockName == clockNameOld)
			{
				sc = rsc;
				break;
			}
		if (sc == null)
			throw new ApplicationException
				("ScManager::RenameClock : Clockname does not exist");         

		// The new name is not compared against other clocks' names.
		sc.ScProp.ClockName = clockNameNew;

		if (evRenameClock != null)
			evRenameClock(clockNameOld, clockNameNew);
	}


	public void ExchangeClocks(string clockName01, string clockName02)
	{
		// No necessary, but maybe there are peoble, which has implemented 
		// a direct call, without a check whether the exchange is really needet
		if (clockName01 == clockName02)
			return;

		// Check if clocknames exists, find clocknames FIND
		ISingleClock sc01 = null;
		int iCount = 0, ind01 = 0;
		foreach (ISingleClock rsc in this)
		{
			++iCount; ind01 = iCount;
			if (rsc.ScProp.ClockName == clockName01)
			{
				sc01 = rsc;
				break; 
			}
		}

		ISingleClock sc02 = null;
		int ind02 = 0;
		foreach (ISingleClock rsc in this)
		{
			++iCount; ind02 = iCount;
			if (rsc.ScProp.ClockName == clockName02)
			{
				sc02 = rsc;
				break; 
			}
		}
		if (sc01 == null || sc02 == null)
			throw new ApplicationException
				("ScManager::ExchangeClocks : One of the Clocknames does not exist");         

		// do it
		int ind01c = IndexOf(sc01);
		int ind02c = IndexOf(sc02);

		// Replacing one index leaves the others unchanged, so ind02c still points at sc02; for
		// example, swapping A and C in [A,B,C] gives [C,B,C] and then [C,B,A].
		RemoveAt(ind01c);
		Insert(ind01c, sc02);

		RemoveAt(ind02c);
		Insert(ind02c, sc01);   

		evExchangeClocks(sc01.GetControl(), sc02.GetControl(), ind01c, ind02c);

		AllSingleClocksInvalidateTotal();
	}


	//  right Mousebutton and Context Menu's ***************************************************
 

	public ISingleClock SendMouseToSingleClock(IntPtr lp)
	{
		if (this.Count == 0)
			return null;

		ISingleClock anySc = this[0];
		// lp is unpacked like a mouse lParam, with the low 16 bits as x and the high 16 bits as y,
		// cast to short so negative values are kept; 0x00320014 gives x 20 and y 50.
		short xPos = (short)((int)lp & 0xFFFF);
		short yPos = (short)((int)lp >> 16);
		Point p = new Point(xPos, yPos);
		ISingleClock sc01 = null;
		Rectangle rect;
		foreach (ISingleClock sc in this)
		{
			// Each bounding rectangle is built from the control's Location, which is relative to
			// its parent, so the point must use the same coordinates; the first clock that
			// contains it wins, otherwise null is returned.
			rect = new Rectangle(sc.GetControl().Location.X, sc.GetControl().Location.Y,
				sc.GetControl().Width, sc.GetControl().Height);
			if (rect.Contains(p))
			{
				sc01 = sc;
				break;
			}
		}
		return sc01;
	}


	// Tick ***********************************************************************************

	int tickCount = 0;
	/// <summary>
	/// A zero dtUtc marks a timer tick, compared against the first clock's stored time. A change of
	/// hour sends hour ticks; a change of minute only sends minute ticks; a change of second only
	/// sends second ticks; within the same second no clock ticks. For example, 10:59:59 to 11:00:00
	/// is an hour tick, and 10:15:30 to 10:15:31 is a second tick. tickCount counts every timer
	/// call, even one that produces no tick.
	/// </summary>
	public void TickClocks(DateTime dtUtc, TickType tickType)
	{
		// give all isc the new dateTime : start or timer

		if (this.Count == 0) 
			return;

		DateTime newDtUtc;
		if (dtUtc.Ticks == 0)		// no param : used for timer
			newDtUtc = TimeBase.UtcNow; 
		else
			newDtUtc = dtUtc;			// more than one clock : used for start

		if (dtUtc.Ticks == 0) 
		{
			ISingleClock sc = this[0];
			DateTime oldDt = sc.DateTimeUtc;
			if (newDtUtc.Hour != oldDt.Hour ||
				newDtUtc.Minute != oldDt.Minute)
			{

				if (newDtUtc.Hour != oldDt.Hour)
				{
					foreach (ISingleClock isc in this)
						isc.TickDateTime(newDtUtc, TickType.hour);
					if (delTimeChanged != null)
						delTimeChanged(TickType.hour);
				}
				else
				{
					foreach (ISingleClock isc in this)
						isc.TickDateTime(newDtUtc, TickType.minute);
					if (delTimeChanged != null)
						delTimeChanged(TickType.minute);
				}
			}
			else
				if (newDtUtc.Second != oldDt.Second)
				{
					foreach (ISingleClock isc in this)
						isc.TickDateTime(newDtUtc, TickType.second);

					// Second ticks are broadcast only if GlobalUpdateSeconds is on and at least
					// one clock shows digital seconds.
					if (delTimeChanged != null &&
						GlobalUpdateSeconds == true &&
						!AllClocksNotSecDigi)
						delTimeChanged(TickType.second);
				}

			tickCount++;
			if (tickCount == 10)
			{
				tickCount = 0;
				if (delTickAlarm != null)
				{
					delTickAlarm(false);
				}
			}
			else
				if (tickCount == 7)
				{
					if (delTickAlarm != null)
						delTickAlarm(true);
				}
		}
		else
		{
			// An explicit time ticks all clocks with the caller's tickType and does not advance
			// the alarm counter.
			foreach (ISingleClock isc in this)
				isc.TickDateTime(newDtUtc, tickType);
			if (delTimeChanged != null)
				delTimeChanged(tickType);
		}
	}

 

	// *******************************************************************************************
	//  handle changes in same single clocks
	private void sc_evInvalidate(object sender, EventArgs e)
	{
		// The sender's position is looked up on each call, so it reflects any earlier exchange or
		// removal.
		int ind = this.IndexOf((ISingleClock)sender);
		if (evClockInvalidate != null)
		evClockInvalidate(ind);
	}

 
	private void sc_evPropChanged(EnPropChanged enPropChanged)
	{
		switch (enPropChanged)
		{
			// Only these five property kinds can change an aggregate flag; any other kind returns
			// without recomputing.
			case EnPropChanged.clock24:     
			case EnPropChanged.showSecondsDigi: 
			case EnPropChanged.showSecondsAna:     
			case EnPropChanged.showDayOfWeek:
			case EnPropChanged.date:
				break;

			default:
				return;
		}

		CheckAllClocksForAttributes();
	}


	/// <summary>
	/// Each flag stays true while no clock has the attribute, so an empty collection leaves all of
	/// them true.
	/// </summary>
	private bool allClocksNotAm = true,          
		allClocksNotSecAna = true,
		allClocksNotSecDigi = true,
		allClocksOnlySecDigiOrAm = true,
		allClocksNotShowDayOfWeek = true,
		allClocksNotShowDate = true;      

	/// <summary>
	/// Saves the old flags, resets them, rescans every clock and raises the event only on a
	/// difference; for example, switching one of two 24-hour clocks to 12-hour turns allClocksNotAm
	/// false and raises the event.
	/// </summary>
	private void CheckAllClocksForAttributes()
	{
		// read all present settings
		bool oldNotAm = allClocksNotAm,
			oldNotSecAna = allClocksNotSecAna,
			oldNotSecDigi = allClocksNotSecDigi,
			oldOnlySecDigiOrAm = allClocksOnlySecDigiOrAm,
			oldNotShowDayOfWeek = allClocksNotShowDayOfWeek,
			oldNotShowDate = allClocksNotShowDate;        

		allClocksNotAm = true;
		allClocksNotSecAna = true;
		allClocksNotSecDigi = true;
		allClocksOnlySecDigiOrAm = true;
		allClocksNotShowDayOfWeek = true;
		allClocksNotShowDate = true;

		foreach (ISingleClock isc in this)
		{
			if (isc.ScProp.Clock24 == false) allClocksNotAm = false;
			if (isc.ScProp.ShowSecondsDigi == true) allClocksNotSecDigi = false;
			// Becomes false only when a single clock is both 12-hour and showing digital seconds.
			if (isc.ScProp.Clock24 == false &&
				isc.ScProp.ShowSecondsDigi == true) allClocksOnlySecDigiOrAm = false;
			if (isc.ScProp.ShowSecondsAna == true) allClocksNotSecAna = false;
			if (isc.ScProp.ShowDayOfWeek == true) allClocksNotShowDayOfWeek = false;
			// DateSize.None counts as showing no date.
			if (isc.ScProp.DateSize != DateSize.None) allClocksNotShowDate = false;
		}

		if (evAllScPropChanged != null)
		{
			// this function considers the oldSettings for updating all with changes
			if (allClocksNotAm != oldNotAm ||
				allClocksNotSecAna != oldNotSecAna ||
				allClocksNotSecDigi != oldNotSecDigi ||
				allClocksOnlySecDigiOrAm != oldOnlySecDigiOrAm ||
				allClocksNotShowDayOfWeek != oldNotShowDayOfWeek ||
				allClocksNotShowDate != oldNotShowDate) 

				evAllScPropChanged(this, EventArgs.Empty);
		}
	}


	public bool AllClocksNotAm
	{
		get { return allClocksNotAm;}
	}
	public bool AllClocksNotSecAna
	{
		get { return allClocksNotSecAna;}
	}
	public bool AllClocksNotSecDigi
	{
		get { return allClocksNotSecDigi;}
	}
	public bool AllClocksOnlySecDigiOrAm
	{
		get { return allClocksOnlySecDigiOrAm;}
	}
	public bool AllClocksNotShowDayOfWeek
	{
		get { return allClocksNotShowDayOfWeek;}
	}
	public bool AllClocksNotShowDate
	{
		get { return allClocksNotShowDate;}
	}


	//PercentageOptionDlg  ******************************************************************************
	IScData sc_evRefClock()
	{
		// The first clock serves as the reference clock for every clock that asks through
		// evRefClock.
		return this[0];
	}

	EventHandler delClockChanged; 
	public event EventHandler evClockChanged
	{
		add { delClockChanged += value; }
		remove { delClockChanged -= value; }
	}

	// called by one of the Clocks
	private void sc_evClockChanged(object sender, EventArgs e)
	{
		// Forwards any clock's change with that clock as the sender.
		if (delClockChanged != null)
			delClockChanged(sender, e);
	}

}


}
