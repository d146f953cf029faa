namespace PrilaZo.SingleClocks.BaseClocks
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.InteropServices;

	using PrilaZo.Uni;
	using PrilaZo.ClockData;

	using PrilaZo.InterfSc;
	using PrilaZo.InterfVd;
	using PrilaZo.Interf02;
	using PrilaZo.Design01.ScDesigns;
	using PrilaZo.ColorSystem;

	using PrilaZo.TZones;
	using PrilaZo.SingleClocks.AnaClocks;
	using PrilaZo.SingleClocks.DigiClocks;
	using PrilaZo.SingleClocks.AnaDigiClocks;

	/// <summary>
	/// User control that draws one clock by delegating to a SingleClock01 model; ChangeClockType
	/// swaps that model, so never cache sc01 outside this class.
	/// </summary>
	public class SingleClock : System.Windows.Forms.UserControl, ISingleClock, IScData
	{	
		#region Constants ..................................

		/// <summary>
		/// Windows hit-test message; answered in WndProc so mouse input passes through this
		/// control.
		/// </summary>
		private const int WM_NCHITTEST = 0x0084; 
		private const int HTTRANSPARENT = (-1); 
		private const int WM_MOUSEMOVE = 0x0200;
		private const int WM_MBUTTONDBLCLK = 0x0209;

		[DllImport("user32.dll")]
		private static extern uint SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

		#endregion Constants

		#region Members ..................................

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private SingleClock01 sc01;

		private System.ComponentModel.IContainer components = null;

		private System.Drawing.Color specialBackgroundColor = Color.Black;  

		private Bitmap graphicsBm = null;

		private DateTimeFormatInfo dateTimeFormatInfo_Us;   
		private System.Windows.Forms.ToolTip toolTip;

		#endregion Members


		#region Constructor and Init ..................................

		/// <summary>
		/// Unlike the bool constructor, this one also installs an automatic visual data manager so
		/// the designer can draw without one being supplied.
		/// </summary>
		public SingleClock()   // used only for designer 
		{
			InitializeComponent();
			// Opaque skips the default background erase; OnPaint covers the whole client area from
			// its own bitmap.
			SetStyle(ControlStyles.Opaque, true);
			sc01 = new DigiClock01(this);
			sc01.SetAutoVisualDataManager();

			sc01.evUpateGui += new ColorManipulator.DelUpdateGui(sc01_evUpateGui);
			// eventhandler from ctrl 
			sc01.evPropChanged += new DelPropChanged(sc01_evPropChanged); //  bErg, property changed         
		}
		//  used for the mainFrame, has no further parameters                                                                       
		public SingleClock(bool b) // The one that is used , no other parameter
		{
			InitializeComponent();
			SetStyle(ControlStyles.Opaque, true);
			sc01 = new DigiClock01(this);

			// eventhandler from model 
			sc01.evUpateGui += new ColorManipulator.DelUpdateGui(sc01_evUpateGui);
			// eventhandler from ctrl 
			sc01.evPropChanged += new DelPropChanged(sc01_evPropChanged); //  bErg, property changed 
		}                                                                        

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) components.Dispose();

				// Unsubscribing needs an equal delegate, which a new one over the same target and
				// method is.
				sc01.evUpateGui -= new ColorManipulator.DelUpdateGui(sc01_evUpateGui);
				// eventhandler from ctrl 
				sc01.evPropChanged -= new DelPropChanged(sc01_evPropChanged);

				// false tells the model it is disposed by the control, not by ChangeClockType,
				// which passes true.
				sc01.Dispose(false);   // false call from control Dispose, not SingleClock
			}
			base.Dispose( disposing );
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			//
			// contextMenu1
			//
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1});
			//
			// menuItem1
			//
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "inSingleClock";
			//
			// SingleClock
			//
			this.ContextMenu = this.contextMenu1;
			this.Name = "SingleClock";
			this.Size = new System.Drawing.Size(150, 8);
		}


		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			sc01.Init();
			// Only auto-scaling managers rescale here; a manager supplied from outside keeps its
			// own sizes.
			if( IsHandleCreated && sc01.VisualDataManagerIntern != null && sc01.VisualDataManagerIntern.ScaleManager != null
				&&  sc01.VisualDataManagerIntern.ScaleManager.AutoScale   )         // this is used only until mainFrame will deliver a predefined visualdatamanager
				// only then, otherwise it has probably no clientsize
				sc01.VisualDataManagerIntern.ScaleManager.DoScale(0.8f, 1f, 1f, sc01.ClockType, sc01.DateSize, 0.92f, (float)ClientSize.Width);   // setSize : font sizes 
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if( IsHandleCreated && sc01.VisualDataManagerIntern != null  && sc01.VisualDataManagerIntern.ScaleManager != null
				&&  sc01.VisualDataManagerIntern.ScaleManager.AutoScale    )        // this is used only until mainFrame will deliver a predefined visualdatamanager
				sc01.VisualDataManagerIntern.ScaleManager.DoScale(0.8f, 1f, 1f, sc01.ClockType, sc01.DateSize, 0.92f, (float)ClientSize.Width);   // setSize : font sizes 
		}

		/// <summary>
		/// The clock's height follows its width (DoScale above), so a form that scales widths more
		/// than heights (a default font wider than the designed one, as on Mono) would cut the clock
		/// off at the bottom. The size keeps the smaller factor; the clock stays centred in its place.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			int width = (int)Math.Round(Width * Math.Min(dx, dy));
			base.ScaleCore(dx, dy);
			SetBounds(Left + (Width - width) / 2, Top, width, Height);
		}
		#endregion Constructor and Init

		#region EventHandler .....................................

		public DateTimeFormatInfo DateTimeFormatInfo_Us
		{
			set {dateTimeFormatInfo_Us = value;}
		}      

		public System.Windows.Forms.ToolTip ToolTip
		{
			set {toolTip = value;}
		}

		/// <summary>
		/// Builds the hover text from WorldTime; without a tooltip set it does nothing.
		/// </summary>
		void SetToolTip()
		{   
			if(toolTip == null)  return;

			string tooltip_str = "\n";

			tooltip_str += "Continent: "+ WorldTime.Region   +"\n";
			tooltip_str += "Country: " + WorldTime.Country +"\n";
			tooltip_str += "Location: " + WorldTime.Location   +"\n";
			// Long date pattern "D" in the US format info; a null format info falls back to the
			// current culture.
			tooltip_str += WorldTime.Time.ToString("D", dateTimeFormatInfo_Us) +"\n";

			int hour = WorldTime.Time.Hour;
			int minute = WorldTime.Time.Minute;
			bool am = true;
			if (!sc01.Clock24) 
			{
				// 12-hour conversion: 13 becomes 1 pm, 12 becomes 12 pm, 0 becomes 12 am.
				if (hour > 11) 
				{
					hour -= 12;
					am = false;
				}
				if (hour == 0) hour = 12;
			}
			string str = "";
			str += Utils01.ToDoubleDigit(hour) + ":" + Utils01.ToDoubleDigit(minute);
			if (!sc01.Clock24) str += " " + (am ? "am" : "pm");

			tooltip_str += str;
			tooltip_str += "\n";

			toolTip.SetToolTip(this, tooltip_str);
		}

		#endregion EventHandler

		#region ISingleClock Members .....................................

		/// <summary>
		/// Fast ticks repaint only when seconds are shown; other ticks always repaint the time and
		/// refresh the tooltip.
		/// </summary>
		public void TickDateTime(DateTime dt, TickType tickType)
		{
			if(tickType == TickType.second)
			{
				sc01.WorldTime.Tick(dt, tickType);   
				sc01.CheckTimer();
				if(sc01.ShowSecondsAna || sc01.ShowSecondsDigi) 
				{
					sc01.InvalidateTime(this);   
				}
			}
			else
			{
				sc01.WorldTime.Tick(dt, tickType);   
				sc01.CheckTimer();
				sc01.InvalidateTime(this);   
				SetToolTip();
			}
		}

		public System.DateTime DateTimeUtc
		{
			get {return sc01.DateTimeUtc;}
			set 
			{
				sc01.DateTimeUtc = value;

				SetToolTip();
				if(!sc01.NoUpdate)    Invalidate();
			}
		}      

		public WorldTime WorldTime
		{
			get {return sc01.WorldTime; }
		}

		public LocationData LocationData
		{
			get	{return sc01.LocationData ;}
			set
			{
				sc01.LocationData = value;
				SetToolTip();

				if(!sc01.NoUpdate)    Invalidate();
			}
		}

		public string City
		{
			get{return sc01.City;}
		}

		public bool NoUpdate
		{
			get	{return sc01.NoUpdate;} 
			set	{sc01.NoUpdate = value; }

		}
		public ColorManipulator MainBmColorMani
		{
			set{sc01.MainBmColorMani = value;}
		}

		public bool UseBackgroundPic
		{
			get {return sc01.UseBackgroundPic;}
			set 
			{
				sc01.UseBackgroundPic = value;
				if(!sc01.NoUpdate)    Invalidate();
			}
		}

		public bool UseBackgroundMarking
		{
			get {return sc01.UseBackgroundMarking;}
			set 
			{
				sc01.UseBackgroundMarking = value;
				if(!sc01.NoUpdate)    Invalidate();
			}
		}      

		public void InvalidateTotal()
		{
			sc01.InvalidateTotal();
		}      
		#endregion ISingleClock Members

		#region  IScData Members .........

		public void ChangeClockType(ClockType clockType)
		{
			// The old model is kept to move the alarm state and is disposed after the new model is
			// built from it.
			SingleClock01 oldModel = sc01;
			switch (clockType) 
			{
				case ClockType.Digital:
					// Each new model copies its state from the old one; an unknown clock type
					// keeps the old model, which is then disposed anyway.
					sc01 = new DigiClock01(sc01);
					break;
				case ClockType.Analog:
					sc01 = new AnaClock01(sc01);
					break;
				case ClockType.AnalogDigital:
					sc01 = new AnaDigiClock01(sc01);
					break;
			}
			// evPropChanged is not re-subscribed on the new model, only evUpateGui.
			sc01.Init();
			sc01.evUpateGui += new ColorManipulator.DelUpdateGui(sc01_evUpateGui);
			// new cloth has alarm off,  if old had alarmOn, copy it to the new one
			if (oldModel.AlarmIsStarted)
			{
				// Switching the alarm off on the old model also removes its event handler before
				// the new one takes it over.
				oldModel.SetAlarmOff();    //  damit auch der eventhandler entfernt wird
				sc01.SetAlarmOn();
			}
			oldModel.Dispose(true);

			SetToolTip();
			if(!sc01.NoUpdate)    Invalidate(); 
		}

		public ScData GetScData() 
		{
			ScData scData = new ScData();

			scData.ClockName = sc01.ClockName;

			scData.Clock24 = sc01.Clock24;
			scData.ShowSecondsDigi = sc01.ShowSecondsDigi;
			scData.ShowSecondsAna = sc01.ShowSecondsAna;
			// LocationData is copied so the saved data and the live clock do not share one object.
			scData.LocationData = sc01.LocationData.Copy();
			scData.ScTimer = sc01.ScTimerIntern;
			scData.OwnLocationName = sc01.OwnLocationName;

			return scData;
		}

		public void SetScData(ScData scData) 
		{
			// Settings may only be restored onto the clock with the same name.
			if (scData.ClockName != sc01.ClockName) throw new System.ApplicationException("SingleClock : setScData : Clockname of ScData and of the SingleClock are not identical");

			sc01.Clock24 = scData.Clock24;
			sc01.ShowSecondsDigi = scData.ShowSecondsDigi;
			sc01.ShowSecondsAna = scData.ShowSecondsAna;   
			sc01.LocationData = scData.LocationData.Copy();          
			sc01.ScTimerIntern = scData.ScTimer;
			sc01.OwnLocationName = scData.OwnLocationName;
		}

		#endregion IScData Members 

		#region  Paint Methods ..............

		private void sc01_evUpateGui() 
		{
			if (!sc01.NoUpdate)	Invalidate(); 
		}

		protected override void OnPaintBackground( System.Windows.Forms.PaintEventArgs pevent )
		{
			// The base background is painted only in the designer or when neither background
			// picture nor marking is used.
			if (DesignMode || !sc01.UseBackgroundPic && !UseBackgroundMarking) base.OnPaintBackground( pevent ); 
		}

		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e ) 
		{  
			// remember graphicsBm, gibt's nur einmal, oder wenn sich die Size ändert
			if(graphicsBm == null  || graphicsBm.Width != ClientSize.Width || graphicsBm.Height != ClientSize.Height)
			{
				if(graphicsBm != null) graphicsBm.Dispose();
				graphicsBm = new Bitmap(ClientSize.Width, ClientSize.Height, PixelFormat.Format24bppRgb);	
			}

			Graphics g = Graphics.FromImage(graphicsBm);

			// Black means no special background; the face then paints over whatever the bitmap
			// held.
			if(   specialBackgroundColor != Color.Black )      
			{
				Brush b = new SolidBrush(specialBackgroundColor);
				g.FillRectangle(b, ClientRectangle);
				b.Dispose();
			}

			sc01.DoPaint(g, ClientSize, Location, Width, Height);

			if(sc01.ShowMarkerBorder)
			{
				Rectangle rect = ClientRectangle;
				// Border width is 1/35 of the client width, e.g. 3 pixels for a 105-pixel-wide
				// clock.
				int width = rect.Width / 35;
				Pen pen = new Pen(Color.Red, width);

				// The pen is centred on the rectangle edge, so the rectangle is shrunk and shifted
				// by half a pen width to keep the whole line inside the client area.
				rect.Width =  rect.Width - width - width/2 -1;  
				rect.Height = rect.Height - width - width/2 -1;

				rect.X = rect.X + width/2;
				rect.Y = rect.Y + width/2;

				g.DrawRectangle(pen, rect);   
				pen.Dispose();
			}
			g.Dispose();

			// The whole face is drawn off-screen first and copied in one step to avoid flicker.
			e.Graphics.DrawImage(graphicsBm, ClientRectangle, 0, 0, ClientSize.Width, ClientSize.Height, GraphicsUnit.Pixel ); 

		}   // Paint
		#endregion  Paint Methods ........

		#region WndProc.........................
		protected override void WndProc(ref Message m)
		{
			// Listen for operating system messages.
			switch (m.Msg)
			{
					// The WM_NCHITTEST message is the heart of transparency.
					// For more information, see the message documentation in the Platform SDK.
					//
					// Basically, the OS asks the window which part it is on.
					// Where is the "mouse" in window/client coordinates.
					// Usually, Windows would reply "HTCLIENT", since the whole client 
					// area is responsive to mouse actions. 
					//
					// In our case, returning a magic value of 
					//
					// (-1) == "TRANSPARENT TO MOUSE"
					//

				case WM_NCHITTEST:
					// HTTRANSPARENT makes Windows send mouse input to the window underneath.
					m.Result = (IntPtr)HTTRANSPARENT;
					return;
			}
			// X11 ignores the hit-test answer: the mouse messages are passed on to the parent, with
			// the point (signed client coordinates, y in the high word) moved into its client area.
			if (m.Msg >= WM_MOUSEMOVE && m.Msg <= WM_MBUTTONDBLCLK && Parent != null)
			{
				Point p = new Point((short)(int)m.LParam + Left, ((int)m.LParam >> 16) + Top);
				m.Result = (IntPtr)SendMessage(Parent.Handle, (uint)m.Msg, (uint)m.WParam, (uint)(p.Y << 16 | (ushort)p.X));
				return;
			}
		
			base.WndProc(ref m);
		}      
		#endregion WndProc .......................


		#region ISingleClock Members .....................................

		public System.Windows.Forms.Control GetControl()     { return this; }
		public string Ident{get{return sc01.Ident;}}

		public IScProperties ScProp {get {return sc01.ScProp;}}

		public IVisualDataManager VisualDataManager
		{
			get{return sc01.VisualDataManager; }
			set {sc01.VisualDataManager = value;}  
		}

		private void sc01_evPropChanged(EnPropChanged  enPropChanged)      // bErg
		{
			if(  enPropChanged == EnPropChanged.ScRect) 
			{
				SetToolTip();
				if(!sc01.NoUpdate)    Invalidate();
			}
			else if(  enPropChanged == EnPropChanged.Markers) 
			{
				if(!sc01.NoUpdate)    Invalidate();
			} 
			else
			{
				if(!sc01.NoUpdate)    Invalidate();
			}
		}
		public IGridData GridData {get{return sc01.GridData;}}
		public DateTimeFormatInfo DtFormatInfo {get{return sc01.DtFormatInfo;}}

		// ------  Event Handler ---------------------------------

		public event System.EventHandler evInvalidate     
		{
			// Events are stored on the model, so handlers added before ChangeClockType stay on the
			// disposed model.
			add     { sc01.AddEvInvalidate (value);    }
			remove  { sc01.RemoveEvInvalidate (value) ;}
		}

		public event System.EventHandler evInvalidateTime     
		{
			add     {sc01.AddEvInvalidateTime (value);}
			remove  {sc01.RemoveEvInvalidateTime (value) ;}
		}

		public event System.EventHandler evClockChanged
		{
			add     {sc01.AddEvClockChanged (value);}
			remove  {sc01.RemoveEvClockChanged (value) ;}
		}

		public event System.EventHandler evLocationChanged
		{
			add     {sc01.AddEvLocationChanged (value);}
			remove  {sc01.RemoveEvLocationChanged (value) ;}
		}

		public event DelPropChanged evPropChanged              // property changed 
		{
			add     {sc01.AddEvPropertyChanged (value);}
			remove  {sc01.RemoveEvPropertyChanged (value) ;}
		}

		public event DelRefClock evRefClock
		{
			add     {sc01.AddEvRefClock (value);}
			remove  {sc01.RemoveEvRefClock (value) ;}
		}

		public void PrepareRemove( )  { sc01.PrepareRemove(); }     

		public IScTimer ScTimer {get{return sc01.ScTimer;}}
		public IAlarmTickSource AlarmTickSource	{get{return sc01.AlarmTickSource;}  set{sc01.AlarmTickSource = value;}}
		public void StartAlarm(ITimerTime timerTime){sc01.StartAlarm(timerTime);}       
		public void StopAlarm(ITimerTime timerTime){sc01.StopAlarm(timerTime);}

		public System.Drawing.Color SpecialBackgroundColor
		{
			get {return specialBackgroundColor;}
			set {specialBackgroundColor = value;}
		}

		public void SetAutoVisualDataManager() {sc01.SetAutoVisualDataManager();}	
		#endregion ISingleClock Members

	}
}
