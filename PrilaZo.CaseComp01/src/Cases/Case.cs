/*
 * Builds and drives a resizable clock case. ConstructCase loads the case data, cuts the case
 * picture into nine parts (PicBitmaps) and keeps a scaled copy of them (PicBitmapsScaled). Scaling
 * runs through the Scaler: DoAutoScale sets its width and height factors, and its evScaled handler
 * rescales the parts, rebuilds the rounded border region and raises the case's own evScaled. GUI
 * update requests from the Scaler and from the visual data are both passed on through evUpdateGui.
 * When the data has no name, no picture is read and the case runs in SimpleNoPic mode on computed
 * sizes only.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PrilaZo.CaseComp01.CaseDatas;
using PrilaZo.CaseComp01.VisualDatas;
using PrilaZo.CaseDataSelComp01;
using PrilaZo.ColorSystem;
using PrilaZo.Design01.VisualDatas;
using PrilaZo.InterfSc;
using PrilaZo.InterfVd;
using PrilaZo.Uni;

namespace PrilaZo.CaseComp01.Cases
{
	/// <summary>
	/// Clock Case. Offers data of this case (CaseData), the used pictures (PicBitmaps, PicBitmapsScaled)
	/// to be painted on clock, a scaler (Scaler) which takes care that the clock grows/shrinks and 
	/// a puplication region
	/// </summary>
	public class Case : ICase
	{
		private CaseData				caseData;
		private PicBitmaps				picBitmaps;
		private PicBitmapsScaled		picBitmapsScaled;
		private Scaler					scaler;
		internal StdDrawing				stdDrawing;
		private CaseVisualData			caseVisualData;
		private bool					showFrame;
		public event EventHandler		evScaled;
		public delegate void DelUpdateGui();
		public	DelUpdateGui			evUpdateGui;

		/// <summary>
		/// Build case this way
		/// </summary>
		public static Case ConstructCase(CaseDataDescriptor caseDataDescriptor, string materialName)
		{
			CaseData caseData = CaseDatas.CaseData.ConstructCaseData(caseDataDescriptor, materialName);			
			Case caseObject = new Case();
			caseObject.caseData 				= caseData;
			// A named case loads images/<name>.gif; caseVisualData was already made by the private
			// constructor, so the else branch can change it.
			if (caseObject.caseData.Name != "") {
				// The second argument false turns off color correction while loading the picture.
				Bitmap imgCase = new Bitmap(System.IO.Path.Combine("images", caseData.Name + ".gif"),false);

				caseObject.picBitmaps 			= new PicBitmaps(caseData, imgCase);
				caseObject.picBitmapsScaled 	= new PicBitmapsScaled(caseData, caseObject.picBitmaps);
			} else {
				// handle a case where the data are all set by size
				caseObject.picBitmaps 			= new PicBitmaps(caseData, null);
				caseObject.picBitmapsScaled 	= new PicBitmapsScaled(caseData, caseObject.picBitmaps);
				// SimpleNoPic makes DoAutoScale skip its picture check, and the visual data is
				// told not to use a bitmap.
				caseObject.simpleNoPic	= true;
				caseObject.caseVisualData.UseBitmap = false;
			}
			return caseObject;
		}
		private bool	simpleNoPic	= false;
		private Region	borderRegion = null;

		private Case()
		{
			stdDrawing		= new StdDrawing(this);
			scaler			= new Scaler();
			// Handlers are attached here and detached in Dispose, so from construction on the
			// Scaler's events reach this case.
			scaler.evScaled += new EventHandler(scaler_evScaled);
			scaler.evUpdateGui += new Scaler.DelUpdateGui(scaler_evUpdateGui);
			caseVisualData	= new CaseVisualData();
			caseVisualData.Bounds = new Rectangle(0, 0, 0, 0);
			caseVisualData.SetBmColorMani(new ColorManipulator());
			caseVisualData.evUpdateGui += new ColorManipulator.DelUpdateGui(caseVisualData_evUpdateGui);
		}
		public void Init()
		{
			scaler.Init();
		}
		public virtual void Dispose()
		{
			// Releases the original and scaled parts and unhooks the Scaler handlers; removing a
			// new delegate for the same instance method removes the one added earlier.
			if (picBitmaps != null)
				picBitmaps.Dispose();
			if (picBitmapsScaled != null)
				picBitmapsScaled.Dispose();
			scaler.evScaled -= new EventHandler(scaler_evScaled);
			scaler.evUpdateGui -= new Scaler.DelUpdateGui(scaler_evUpdateGui);
		}
		public void DoAutoScale(float activeRectWidth, float activeRectHeight)
		{	
			// A picture case with no top part has nothing to scale and returns early; SimpleNoPic
			// cases go on with the 200x200 placeholder side size from PicBitmaps.
			if (!simpleNoPic) {
				if (picBitmaps.BmpTop == null)
					return;
			}
			Rectangle activeRectangle	= caseData.ActiveRectangle;
			// Each factor maps the requested inner size plus the active rectangle's offset and
			// size onto the original middle size; e.g. activeRectWidth 300, active rectangle X 20
			// and Width 40 with SideWidth 200 gives (300+20+40)/200 = 1.8.
			double widthFactor			= ((double)activeRectWidth + activeRectangle.X + activeRectangle.Width)/picBitmaps.SideWidth;
			double heightFactor			= ((double)activeRectHeight + activeRectangle.Y + activeRectangle.Height)/picBitmaps.SideHeight;
			scaler.WidthFactor			= widthFactor;
			scaler.HeightFactor			= heightFactor;
		}
		public bool SimpleNoPic{
			get { return simpleNoPic; }
		}
		public ICaseData CaseData{
			get { return caseData; }
		}
		internal CaseDatas.CaseData CaseDataIntern{
			get { return caseData; }
		}
		internal PicBitmapsScaled PicBitmapsScaled{
			get { return picBitmapsScaled; }
		}
		#region ICase Members
		internal CaseVisualData CaseVisualData{
			get { return caseVisualData; }
		}
		public IVisualData VisualData{
			get { return caseVisualData; }
		}
		public IVisualDataIntern VisualDataIntern{
			get { return caseVisualData; }
		}
		#endregion
		/// <summary>
		/// The order matters: the parts and sizes are rescaled before CalcBorderRegion reads
		/// PicWidth0 and PicHeight0, and both happen before listeners are told through evScaled.
		/// </summary>
		private void scaler_evScaled(object sender, EventArgs e)
		{
			picBitmapsScaled.DoScale(scaler.ScaledScaleFactor, scaler.ScaledWidthFactor, scaler.ScaledHeightFactor); 
			CalcBorderRegion();
			evScaled(this, EventArgs.Empty);
		}
		private void scaler_evUpdateGui()
		{
			if (evUpdateGui != null)
				evUpdateGui();
		}
		/// <summary>
		/// Nachricht, die dafür sorgt, dass die Maske gezeichnet wird
		/// </summary>
		public void DoPaint(Graphics g, Form mainForm)
		{
			stdDrawing.DoPaint(g, mainForm);
		}
		public Rectangle MainClientRectangle{
			get	{
				PicBitmapsScaled p = picBitmapsScaled;
				int width;
				int height;
				if (showFrame) {
					// With a frame, width adds start offset, left border, middle and right border,
					// e.g. 0+30+360+30 = 420; without a frame only the middle size is used,
					// reduced by 12 and 11.
					width	= p.LeftStart01 + p.LeftWidth01 + p.PicWidth + p.RightWidth01;
					height	= p.TopStart01 + p.TopHeight01 + p.PicHeight + p.BottomHeight01;
				} else {
					width		= p.PicWidth - 12;
					height		= p.PicHeight - 11;
				}
				return new Rectangle(0, 0, width, height);
			}
		}
		#region ICase Members
		public MiddleBitmapData MiddleBitmapData{
			// Built new on every read from the current scaled middle part, so it always matches
			// the latest DoScale.
			get { return new MiddleBitmapData(CaseDataIntern.ActiveRectangle, picBitmapsScaled.BmpMiddle,
							picBitmapsScaled.PicWidth, picBitmapsScaled.PicHeight); }
		}
		public Size TopRightSizeOfPic 
		{
			get { return new Size(picBitmapsScaled.RightWidth01, picBitmapsScaled.TopHeight01); }
		}
		public Rectangle TopLeftRect 
		{
			// Top-left corner part in scaled coordinates; its origin is 0,0 because DoScale resets
			// both start offsets to 0.
			get { return new Rectangle(picBitmapsScaled.LeftStart01, picBitmapsScaled.TopStart01, 
							picBitmapsScaled.LeftWidth01, picBitmapsScaled.TopHeight01); }
		}
		public IScaler Scaler{
			get { return scaler; }
		}
		internal Scaler ScalerIntern{
			get { return scaler; }
		}
		#endregion

		private void caseVisualData_evUpdateGui()
		{
			if (evUpdateGui != null)
				evUpdateGui();
		}

		public ColorManipulator MainBmColorMani{
			get { return caseVisualData.BmColorMani; }
		}
		public bool ShowFrame{
			// Only read by MainClientRectangle.
			set { showFrame = value; }
		}
		/// <summary>
		/// Builds a ring-shaped region: an outer rounded rectangle the size of the whole scaled
		/// case (PicWidth0 by PicHeight0), minus an inner rounded rectangle inset by 6 pixels, both
		/// with corner radius cw.
		/// </summary>
		private void CalcBorderRegion()
		{
			// Each rescale replaces the region, so the previous one is released first.
			if (borderRegion != null)
				borderRegion.Dispose();
			PicBitmapsScaled p = picBitmapsScaled;
			if (p == null)
				return;
			// Corner radius is the Scaler's corner width times the current scale factor, truncated
			// and held to at least 1; e.g. CornerWidth 10 at scale 1.5 gives 15, so each arc sits
			// in a 31x31 square (dia + 1).
			int cw = (int)(this.Scaler.CornerWidth * ScalerIntern.ScaledScaleFactor);
			cw = Math.Max(1, cw);
			if (cw == 0)
				return;
			int dia = 2 * cw;
			// Corner points are inclusive pixel positions, which is why the right and bottom edges
			// subtract 1.
			Point tlCorner		= new Point(p.LeftStart01,							p.TopStart01);
			Point blCorner		= new Point(p.LeftStart01,							p.TopStart01 + p.PicHeight0 - 1);
			Point trCorner		= new Point(p.LeftStart01 + p.PicWidth0 - 1,		p.TopStart01);
			Point brCorner		= new Point(p.LeftStart01 + p.PicWidth0 - 1,		p.TopStart01 + p.PicHeight0 - 1);
			Rectangle tlDiaRect = new Rectangle(tlCorner.X,	tlCorner.Y,				dia + 1, dia + 1);
			Rectangle blDiaRect = new Rectangle(blCorner.X,	blCorner.Y - dia,		dia + 1, dia + 1);
			Rectangle trDiaRect = new Rectangle(trCorner.X - dia,	trCorner.Y,			dia + 1, dia + 1);
			Rectangle brDiaRect = new Rectangle(brCorner.X - dia,	brCorner.Y - dia,	dia + 1, dia + 1);
			GraphicsPath borderPath1 = new GraphicsPath();
			borderPath1.StartFigure();
			// The arcs run clockwise from the top-left (start 180°), top-right (270°),
			// bottom-right (0°) to bottom-left (90°), with straight lines joining the arc ends
			// into one closed outline.
			borderPath1.AddArc(tlDiaRect, 180, 90);
			borderPath1.AddLines(new Point[] {
												new Point(tlCorner.X + cw + 1, tlCorner.Y),
												new Point(trCorner.X - cw, trCorner.Y)});
			borderPath1.AddArc(trDiaRect, 270, 90);
			borderPath1.AddLines(new Point[] {
												new Point(trCorner.X, trCorner.Y + cw + 1),
												new Point(brCorner.X + 1, brCorner.Y + 1 - cw)});
			borderPath1.AddArc(brDiaRect, 0, 90);
			borderPath1.AddLines(new Point[] {
												new Point(brCorner.X - cw, brCorner.Y + 1),
												new Point(blCorner.X + cw, blCorner.Y)});
			borderPath1.AddArc(blDiaRect, 90, 90);
			borderPath1.CloseFigure();
			// The inner outline uses a fixed inset of 6 pixels that does not scale, but it keeps
			// the same corner radius as the outer one.
			int shortenA		= 6;
			Point tlCornerA		= new Point(p.LeftStart01 + shortenA,			p.TopStart01 + shortenA);
			Point blCornerA		= new Point(p.LeftStart01 + shortenA,			p.TopStart01 + p.PicHeight0 - 1 - shortenA);
			Point trCornerA		= new Point(p.LeftStart01 + p.PicWidth0 - 1 - shortenA,	p.TopStart01 + shortenA);
			Point brCornerA		= new Point(p.LeftStart01 + p.PicWidth0 - 1 - shortenA,	p.TopStart01 + p.PicHeight0 - 1 - shortenA);
			Rectangle tlDiaRectA = new Rectangle(tlCornerA.X,	tlCornerA.Y,				dia + 1, dia + 1);
			Rectangle blDiaRectA = new Rectangle(blCornerA.X,	blCornerA.Y - dia,			dia + 1, dia + 1);
			Rectangle trDiaRectA = new Rectangle(trCornerA.X - dia,	trCornerA.Y,			dia + 1, dia + 1);
			Rectangle brDiaRectA = new Rectangle(brCornerA.X - dia,	brCornerA.Y - dia,		dia + 1, dia + 1);
			GraphicsPath borderPath2 = new GraphicsPath();
			borderPath2.StartFigure();
			borderPath2.AddArc(tlDiaRectA, 180, 90);
			borderPath2.AddLines(new Point[] {
												new Point(tlCornerA.X + cw + 1, tlCornerA.Y),
												new Point(trCornerA.X - cw, trCornerA.Y)});
			borderPath2.AddArc(trDiaRectA, 270, 90);
			borderPath2.AddLines(new Point[] {
												new Point(trCornerA.X, trCornerA.Y + cw + 1),
												new Point(brCornerA.X + 1, brCornerA.Y + 1 - cw)});
			borderPath2.AddArc(brDiaRectA, 0, 90);
			borderPath2.AddLines(new Point[] {
												new Point(brCornerA.X - cw, brCornerA.Y + 1),
												new Point(blCornerA.X + cw, blCornerA.Y)});
			borderPath2.AddArc(blDiaRectA, 90, 90);
			borderPath2.CloseFigure();
			// Subtracting the inner region from the outer one leaves only the band between the two
			// outlines.
			borderRegion		= new Region(borderPath1);
			Region regionB		= new Region(borderPath2);
			borderRegion.Exclude(regionB);
		}
		public Region BorderRegion{
			// Null until the first evScaled has run CalcBorderRegion.
			get { return borderRegion; }
		}
	}
}
