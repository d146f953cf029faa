/*
 * A clock model with no window of its own that keeps the time, timer and settings of one clock
 * through its SingleClockBase01 base. Ticks advance the world time and run the timer check, and
 * settings move to and from ScData in the same field set that SingleClock uses. The members that
 * only make sense for a drawn clock (visual data, design, background picture, control) return
 * empty values or do nothing.
 */
namespace PrilaZo.SingleClocks.BaseClocks
{
	using System;
	using System.Globalization;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	using PrilaZo.Uni;

	using PrilaZo.ColorSystem;

	using PrilaZo.InterfSc;
	using PrilaZo.InterfVd;
	using PrilaZo.Design01.ScDesigns;
	using PrilaZo.Interf02;
	using PrilaZo.TZones;
	using PrilaZo.ClockData;

	internal class TextSingleClock : SingleClockBase01, ISingleClock, IScData 
	{

		#region Members ..........................
		private DateTimeFormatInfo dateTimeFormatInfo_Us;   
		private System.Windows.Forms.ToolTip toolTip;
		#endregion Members

		#region Constructor and Init........
		/// <summary>
		/// The base gets a null control, so there is nothing to paint into, and GetControl likewise
		/// returns null.
		/// </summary>
		internal TextSingleClock():base((Control)null)
		{

		}

		/// <summary>
		/// Neither the constructor nor SingleClockCreator calls Init, so BaseInit runs only when a
		/// caller asks for it.
		/// </summary>
		internal void Init()
		{
			BaseInit();
		}

		public override void InvalidateTotal() 
		{
			BaseInvalidateTotal();
		}      

		#endregion  Constructor and Init...

		/// <summary>
		/// Field for field the same as SingleClock.GetScData, but it reads this object's own
		/// base-class properties instead of going through a separate model.
		/// </summary>
		public PrilaZo.ClockData.ScData GetScData() 
		{
			PrilaZo.ClockData.ScData scData = new PrilaZo.ClockData.ScData();

			scData.ClockName = ClockName;

			scData.Clock24 = Clock24;
			scData.ShowSecondsDigi = ShowSecondsDigi;
			scData.ShowSecondsAna = ShowSecondsAna;
			scData.LocationData = LocationData.Copy();
			scData.ScTimer = ScTimerIntern;
			scData.OwnLocationName = OwnLocationName;

			return scData;
		}

		public void SetScData(PrilaZo.ClockData.ScData scData) 
		{
			// The names must match exactly (string !=) before anything is assigned, so data for
			// another clock raises ApplicationException and leaves this clock unchanged.
			if (scData.ClockName != ClockName) throw new System.ApplicationException("SingleClock : setScData : Clockname of ScData and of the SingleClock are not identical");

			Clock24 = scData.Clock24;
			ShowSecondsDigi = scData.ShowSecondsDigi;
			ShowSecondsAna = scData.ShowSecondsAna;  
			LocationData = scData.LocationData.Copy();     
			ScTimerIntern = scData.ScTimer;
			OwnLocationName = scData.OwnLocationName;
		}

		#region Prop specific code
		public System.Globalization.DateTimeFormatInfo DateTimeFormatInfo_Us
		{
			set {dateTimeFormatInfo_Us = value;}
		} 

		public System.Windows.Forms.ToolTip ToolTip
		{
			set {toolTip = value;}
		}
		#endregion Prop specific code  


		internal override void InvalidateTime(object thisObj)
		{
			BaseInvalidateTime(thisObj);
		}

		/// <summary>
		/// Both branches tick worldTime first and call CheckTimer after it; unlike
		/// SingleClock.TickDateTime, no repaint or tooltip update follows, whether the tick is a
		/// second or not.
		/// </summary>
		public void TickDateTime(System.DateTime dt, TickType tickType)
		{
			if(tickType == TickType.second)
			{
				worldTime.Tick(dt, tickType);   // info   all Clocks should have same time !!!!!
				CheckTimer();
			}
			else
			{
				worldTime.Tick(dt, tickType);   // info   all Clocks should have same time !!!!!
				CheckTimer();
			}
		}      



		#region ..................
		internal override bool ShowSecondsDigi
		{
			get {return base.ShowSecondsDigi;}
			set {base.ShowSecondsDigi = value;}
		}

		internal override bool ShowSecondsAna
		{
			get {return base.ShowSecondsAna;}
			set {base.ShowSecondsAna = value;}
		}
		#endregion ......

		#region  SingleClock Members ..........
		public IVisualData ClockVisualData { get { throw new NotImplementedException();} }
		public IVisualData CityVisualData { get { throw new NotImplementedException();} }
		public IVisualData DigiVisualData { get { throw new NotImplementedException();} }
		public IVisualData DateVisualData { get { throw new NotImplementedException();} }
		public IVisualData AmPmVisualData { get { throw new NotImplementedException();} }
		public IVisualData AnaVisualData { get { throw new NotImplementedException();} }

		public PrilaZo.Design01.ScDesigns.ScDesign01 GetDesign() {return null;}
		public void SetDesign(PrilaZo.Design01.ScDesigns.ScDesign01 scd){}

		public ColorManipulator MainBmColorMani {set{}}
		public PrilaZo.Uni.MiddleBitmapData MiddleBitmapData {get{throw new NotImplementedException(); } set{}} 

		public bool UseBackgroundPic
		{
			get {throw new NotImplementedException(); }
			set {}
		}

		public bool UseBackgroundMarking
		{
			get {throw new NotImplementedException(); }
			set {throw new NotImplementedException();}
		}        
		#endregion  SingleClock Members .......

		/// <summary>
		/// Changing the clock type is ignored here; a text clock keeps its form.
		/// </summary>
		public void ChangeClockType(ClockType clockType) { }

		#region ISingleClock Members
		public System.Windows.Forms.Control GetControl()  {return null;}
		/// <summary>
		/// Always reports black, the value SingleClock.OnPaint treats as no special background
		/// fill, and ignores any value set.
		/// </summary>
		public System.Drawing.Color SpecialBackgroundColor 	{get {return System.Drawing.Color.Black;}	set {}	}
		#endregion

	}
}
