/*
 * Hosts a set of single clock controls in one user control, lays them out in a grid through the
 * Layouter and paints a cropped background picture beneath them. The constructor swaps in a clock
 * manager wired to this control's handlers, then creates the visual data manager and the layouter
 * in that order, and finally starts the tick timer from the base class. Manager events add, remove
 * or swap child controls and ask for relayouts. Scale and size properties forward their values to
 * the layouter or the visual data manager and then rebuild layout or scaling. Mouse messages are
 * made transparent to hit testing and passed to the parent with translated coordinates.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.ScMan01;
using PrilaZo.Uni;
using PrilaZo.Uni02;
using PrilaZo.InterfVd;
using PrilaZo.SingleClocks;

namespace PrilaZo.CombinedClocks
{
	/// <summary>
	/// The CombinedClock contains the visual datene with the World Clock.
	/// </summary>
	public class CombinedClock : CombinedClockBase
	{
		/// <summary>
		/// Null while the base constructor runs, because that constructor sets Size and can trigger
		/// OnLayout before this class's constructor body assigns it.
		/// </summary>
		protected Layouter				  layouter;
		protected IVisualDataManager      visualDataManager;
 
		/// <summary>
		/// In Win32, answering the hit test with HTTRANSPARENT makes Windows send the mouse input
		/// to the window underneath instead of this control.
		/// </summary>
		private const int	WM_NCHITTEST   = 0x84;
		private const int	HTTRANSPARENT  = (-1);
		private const int	HTCLIENT       = 1;
		private const int	HTCAPTION      = 2;

		/// <summary>
		/// Used to hand mouse messages to the parent synchronously and return the parent's result
		/// as this message's result.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern uint SendMessage(
			IntPtr hWnd, // Handle to destination window
			uint Msg, // Message
			uint wParam, // First message parameter
			uint lParam // Second message parameter
			);

		/// <summary>
		/// The values 512 and 521 bound the range of mouse messages that WndProc forwards: mouse
		/// move and the left, right and middle button messages.
		/// </summary>
		private const int WM_RBUTTONDOWN = 516;
		private const int WM_NCRBUTTONDOWN = 164;
		private const int WM_MOUSEMOVE = 512;
		private const int WM_MBUTTONDBLCLK = 521;


		private System.ComponentModel.IContainer components = null;


		#region Construction/Destruction
		/// <summary>
		/// Init(null) replaces the manager made by the base constructor with one whose events reach
		/// this control's handlers.
		/// </summary>
		public CombinedClock():base(SingleClockTypes.main)
		{
			Init(null);
			visualDataManager = VisualDataManagerCreator.Create(this, false);
			visualDataManager.Init();

			// The layouter receives the visual data manager's ScaleManager, so layout and scaling
			// share one object.
			scManager.VisualDataManager = visualDataManager;
   			layouter  = new Layouter(this, scManager,visualDataManager.ScaleManager);

			InitializeComponent();	

			// The timer starts only after the manager, visual data and layouter exist, so the
			// first tick finds them ready.
			timerClock.Start();
		}


		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
		}


		/// <summary>
		/// The visual data manager is disposed here because this control created it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null) components.Dispose();
				visualDataManager.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CombinedClock";
			this.Size = new System.Drawing.Size(360, 232);
		}
		#endregion

		#endregion


		#region Properties
		/// <summary>
		/// Places and sizes this control inside the middle bitmap. With a frame, the position is
		/// the bottom right corner of topLeftRect moved by the active rectangle's offset. For
		/// example, topLeftRect (0,0,20,20) with activeRect.X 5 gives posX 25. The width is
		/// PicWidth minus activeRect.X and activeRect.Width, so PicWidth 100 with X 5 and Width 5
		/// gives 90.
		/// </summary>
		public void SetScaledControl(MiddleBitmapData middleBitmapData, Rectangle topLeftRect)
		{
			Rectangle activeRect = middleBitmapData.CombinedClockActiveRect;
			int posX, posY, width, height;
			if (showFrame)
			{
				posX   = topLeftRect.X + topLeftRect.Width  + activeRect.X;
				posY   = topLeftRect.Y + topLeftRect.Height + activeRect.Y;
				width  = middleBitmapData.PicWidth  - activeRect.X - activeRect.Width ;
				height = middleBitmapData.PicHeight - activeRect.Y - activeRect.Height;
			}
			else
			{
				// Without a frame, the control is moved 10 pixels up and left and takes the full
				// picture size.
				posX   = topLeftRect.X - 10;
				posY   = topLeftRect.Y - 10;

				width  = middleBitmapData.PicWidth;
				height = middleBitmapData.PicHeight;
			}

			// Layout waits until size and picture are both set: a layout inside the resize can
			// rescale and set them again, and the outer call must not overwrite them with stale values.
			this.SuspendLayout();
			this.Location = new System.Drawing.Point(posX, posY);
			this.Size     = new System.Drawing.Size( width, height);
			this.middleBitmapData = middleBitmapData;
			// The visual data manager gets the bitmap data only when it holds a bitmap; otherwise
			// it is cleared.
			if (middleBitmapData.BitmapMiddle != null)
				visualDataManager.MiddleBitmapData = middleBitmapData;
			else
				visualDataManager.MiddleBitmapData = null;
			this.ResumeLayout();
		}


		#region Property overrides
		/// <summary>
		/// When a background picture is used, OnPaint covers the whole client area, so the default
		/// background fill is skipped.
		/// </summary>
		protected override void  OnPaintBackground(PaintEventArgs pevent)
		{
			if (!UseBackgroundPic)
				base.OnPaintBackground(pevent);
		}


		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			
			MiddleBitmapData middleBitmapData = this.middleBitmapData;

			Graphics g = e.Graphics;
			// When there is no bitmap, the background brush fills the client area instead. In both
			// cases the filter overlay below is painted.
			if (scManager.UseBackgroundPic)
			{
				if (middleBitmapData.BitmapMiddle == null)
					g.FillRectangle(mainVisualDataIntern.BackgroundBrush, ClientRectangle);			
				else
				{
					// Drawing at the negative active offset puts the active rectangle's top left
					// corner at the client origin.
					Rectangle activeRect = middleBitmapData.CombinedClockActiveRect;
					ImageAttributes imgAttributes = mainVisualDataIntern.ImageAttributes;			
					//zugeschnittenes Bild hintergrund zeichnen:
					g.DrawImage(middleBitmapData.BitmapMiddle,
						new System.Drawing.Rectangle(-activeRect.X, -activeRect.Y, middleBitmapData.BitmapMiddle.Width - 1, middleBitmapData.BitmapMiddle.Height - 1),
						0, 0, middleBitmapData.BitmapMiddle.Width - 1, middleBitmapData.BitmapMiddle.Height - 1,
						GraphicsUnit.Pixel,imgAttributes);
				}
				// A translucent layer in the filter color, with alpha FilterAlpha, is laid over
				// the whole client area to tint the picture.
				Rectangle rect = ClientRectangle;
				Color col = mainVisualDataIntern.BmColorMani.FilterColor;
				col = Color.FromArgb(mainVisualDataIntern.BmColorMani.FilterAlpha,col);
				Brush b = new SolidBrush(col);
				g.FillRectangle(b, rect);
				b.Dispose();
			}

		}


		/// <summary>
		/// The flag is stored in the manager; Invalidate makes the change show on the next paint.
		/// </summary>
		public override bool UseBackgroundPic
		{
			get	{return scManager.UseBackgroundPic;}
			set
			{
				scManager.UseBackgroundPic = value;
				this.Invalidate();
			}
		}

		public override bool UseBackgroundMarker
		{
			get	{return scManager.UseBackgroundMarker;}
			set
			{
				scManager.UseBackgroundMarker = value;
				this.Invalidate();
			}
		}

		#endregion
		#endregion

		public ISingleClock SendMouseToSingleClock(IntPtr lp)
		{
			return scManager.SendMouseToSingleClock(lp);
		}


		/// <summary>
		/// Hit tests are answered transparent. Mouse messages from 512 to 521 are resent to the
		/// parent when there is one; all other messages go to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
    		switch(m.Msg)
    		{
		  		case WM_NCHITTEST:
					m.Result = (IntPtr)HTTRANSPARENT;
					return;
		  		case WM_RBUTTONDOWN:
					break;
		  		default:
					break;
		    } 
			// X11 ignores the hit-test answer: the mouse messages are passed on to the form, with
			// the point moved into its client area (see SingleClock.WndProc).
			if (m.Msg >= WM_MOUSEMOVE && m.Msg <= WM_MBUTTONDBLCLK && Parent != null)
			{
				// The low word of LParam is read as a signed x and the high word as y, then both
				// are moved by this control's Left and Top. For example, x 5 and y 7 at Left 30
				// and Top 40 give (35,47).
				Point p = new Point((short)(int)m.LParam + Left, ((int)m.LParam >> 16) + Top);
				// The point is packed back with y in the high word and x in the low word, as the
				// parent expects.
				m.Result = (IntPtr)SendMessage(Parent.Handle, (uint)m.Msg, (uint)m.WParam, (uint)(p.Y << 16 | (ushort)p.X));
				return;
			}
		  	base.WndProc(ref m);
 		}


		/// <summary>
		/// The base call raises evClocksChanged first. All controls are then added inside one
		/// suspended layout, so only one layout pass runs afterwards.
		/// </summary>
		protected override void scManager_evAddClocks(Control[] ctrls, int[] inds)
		{
			base.scManager_evAddClocks(ctrls, inds);

			SuspendLayout();
			foreach (Control ctrl in ctrls)
				Controls.Add(ctrl);
			ResumeLayout(true);
		}


		/// <summary>
		/// Each removed clock control is also disposed, so the manager must not use it again.
		/// </summary>
		protected override void scManager_evRemoveClocks(Control[] ctrls, int[] inds)
		{
			base.scManager_evRemoveClocks(ctrls, inds);

			SuspendLayout();
			foreach (Control ctrl in ctrls)
			{
				Controls.Remove(ctrl);
				ctrl.Dispose();
			}
			ResumeLayout(true);
		}

		/// <summary>
		/// Swaps the two controls' positions in the Controls collection. GetChildIndex throws if
		/// either control is not a child.
		/// </summary>
		protected override void scManager_evExchangeClocks(Control sc01, Control sc02, int ind01, int ind02)
		{
			base.scManager_evExchangeClocks(sc01, sc02, ind01, ind02);
			
			int ind1 = Controls.GetChildIndex(sc01, true);
			int ind2 = Controls.GetChildIndex(sc02, true);
			SuspendLayout();
			Controls.SetChildIndex(sc01,ind2);
			Controls.SetChildIndex(sc02,ind1);
			ResumeLayout(true);
		}


		/// <summary>
		/// Clocks are placed before the base layout runs.
		/// </summary>
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs levent)
		{
			if (layouter != null)
				layouter.DoLayoutClocks(this);
			base.OnLayout(levent);
		}


		/// <summary>
		/// Layouter calls DoAutoScale with the client size the grid needs: columns times clock
		/// width plus the gaps, and the same for rows and height.
		/// </summary>
		public delegate void DelAutoScale(float clientWidth, float clientHeight);
		public DelAutoScale evAutoScale;
		internal void DoAutoScale(float clientWidth, float clientHeight)
		{
			if (evAutoScale != null)
				evAutoScale(clientWidth, clientHeight);
		}

		protected override void scManager_evLayout(object sender, EventArgs e)
		{
			layouter.DoLayoutClocks(this);
		}


		#region Properties
		#region Properties override
		/// <summary>
		/// The layouter gets the new size before the layout, because its DefineClocks scales with
		/// its own stored date size.
		/// </summary>
		public override DateSize DateSize
		{
			get { return base.DateSize; }
			set 
			{ 
				layouter.DateSize = value;
				base.DateSize = value;
				layouter.DoLayoutClocks(this);
				DoScale();
			}
		}


		public override float AnaScale
		{
			get { return base.AnaScale; }
			set 
			{
				base.AnaScale = value;
				layouter.DoLayoutClocks(this);
			}
		}

		public override float ClockWidth
		{
			get { return base.ClockWidth; }
			set
			{
				base.ClockWidth = value;
				layouter.DoLayoutClocks(this);
			}
		}


		/// <summary>
		/// Reads and writes the clockHeight field directly, then lays out again.
		/// </summary>
		public override float ClockHeight
		{
			get { return clockHeight; }
			set
			{
				clockHeight = value;
				layouter.DoLayoutClocks(this);
			}
		}

		/// <summary>
		/// The layouter's setter lays out again by itself.
		/// </summary>
		public override int ClocksInLine
		{
			get{ return layouter.ClocksInLine;}
			set{ layouter.ClocksInLine = value;}
		}


		protected override void DoScale()
		{
			visualDataManager.DoScale();
		}


		/// <summary>
		/// The scale is stored in the base class, copied to the visual data manager and then
		/// applied by DoScale.
		/// </summary>
		public override float TimeScale
		{
			get { return base.TimeScale; }
			set 
			{ 
				base.TimeScale = value;
				visualDataManager.TimeScale = value;
				DoScale();
			}
		}


		public override float DateScale
		{
			get { return base.DateScale; }
			set 
			{ 
				base.DateScale = value;
				visualDataManager.DateScale = value;
				DoScale();
			}
		}


		public override float CityScale
		{
			get { return base.CityScale; }
			set 
			{ 
				base.CityScale = value;
				visualDataManager.CityScale = value;
				DoScale();
			}
		}

		/// <summary>
		/// A non-null value is required here, because BitmapMiddle is read from the stored value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public override MiddleBitmapData MiddleBitmapData
		{
			get { return base.MiddleBitmapData; }
			set
			{
				base.MiddleBitmapData = value;
				if (middleBitmapData.BitmapMiddle != null)
					visualDataManager.MiddleBitmapData = value;
				else
					visualDataManager.MiddleBitmapData = null;
			}
		}
		#endregion

		public override IVisualDataManager VisualDataManager
		{
			get {return visualDataManager;}
		}
		#endregion


		/// <summary>
		/// Lets callers outside the class request the same relayout that manager events trigger.
		/// </summary>
		public void DoLayoutClocks()
		{
			layouter.DoLayoutClocks(this);
		}
	}
}
