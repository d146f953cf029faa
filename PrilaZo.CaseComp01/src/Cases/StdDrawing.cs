/*
 * Paints a clock case into a Graphics, reading everything from the Case given to the constructor.
 * In bitmap mode it lays nine scaled bitmap pieces out as a 3x3 grid (corners, edges and middle)
 * and covers them with a semi-transparent filter colour. In SimpleNoPic mode it fills the same
 * area with the background brush, adds the filter overlay and can draw an inset border.
 * Afterwards, on Win32NT platforms only, it paints the wedges outside four rounded corners in the
 * case's transparent colour. The corner radius is CornerWidth times ScaledScaleFactor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PrilaZo.CaseComp01.VisualDatas;
using PrilaZo.Design01.VisualDatas;

namespace PrilaZo.CaseComp01.Cases
{
	/// <summary>
	/// Summary description for StdDrawing.
	/// </summary>
	internal class StdDrawing {
		protected Case clockCase;
		internal StdDrawing (Case clockCase) { this.clockCase = clockCase; }
		internal void DoPaint (Graphics g, Form mainForm) {
			PicBitmapsScaled pbs = clockCase.PicBitmapsScaled;
			// Without scaled bitmaps nothing is painted, not even the corner rounding.
			if (pbs == null) return;

			CaseVisualData cvd = clockCase.CaseVisualData;
			ImageAttributes imageAttribut = cvd.ImageAttributes;

			// Bild des Formulars neu malen /////////////////////////
			if (!clockCase.SimpleNoPic && pbs.BmpTopLeft != null) {
				// Column x positions are LeftStart01, then +LeftWidth01, then +PicWidth; row y
				// positions are TopStart01, then +TopHeight01, then +PicHeight. Each source
				// rectangle starts at 0,0 and matches the destination size, so no piece is
				// stretched. imageAttribut applies the colour adjustments. Only BmpTopLeft is
				// null-checked before all nine pieces are drawn.
				g.DrawImage (pbs.BmpTopLeft, new Rectangle (pbs.LeftStart01, pbs.TopStart01, pbs.LeftWidth01,  pbs.TopHeight01), 
					0, 0, pbs.LeftWidth01,  pbs.TopHeight01, GraphicsUnit.Pixel, imageAttribut);
				g.DrawImage (pbs.BmpLeft, new Rectangle (pbs.LeftStart01, pbs.TopStart01 + pbs.TopHeight01, pbs.LeftWidth01, pbs.PicHeight), 
					0, 0, pbs.LeftWidth01, pbs.PicHeight, GraphicsUnit.Pixel, imageAttribut);
				g.DrawImage (pbs.BmpBottomLeft, new Rectangle (pbs.LeftStart01, pbs.TopStart01 + pbs.TopHeight01 + pbs.PicHeight, pbs.LeftWidth01, pbs.BottomHeight01), 
					0, 0, pbs.LeftWidth01, pbs.BottomHeight01, GraphicsUnit.Pixel, imageAttribut);

				g.DrawImage (pbs.BmpTop, new Rectangle (pbs.LeftStart01 + pbs.LeftWidth01, pbs.TopStart01, pbs.PicWidth, pbs.TopHeight01), 
					0, 0, pbs.PicWidth, pbs.TopHeight01, GraphicsUnit.Pixel, imageAttribut); 
				g.DrawImage (pbs.BmpTopRight, new Rectangle (pbs.LeftStart01 + pbs.LeftWidth01 + pbs.PicWidth, pbs.TopStart01, pbs.RightWidth01, pbs.TopHeight01), 
					0, 0, pbs.RightWidth01, pbs.TopHeight01, GraphicsUnit.Pixel, imageAttribut);
				g.DrawImage (pbs.BmpRight, new Rectangle (pbs.LeftStart01 + pbs.LeftWidth01 + pbs.PicWidth, pbs.TopStart01 + pbs.TopHeight01, pbs.RightWidth01, pbs.PicHeight), 
					0, 0, pbs.RightWidth01, pbs.PicHeight, GraphicsUnit.Pixel, imageAttribut);
				g.DrawImage (pbs.BmpBottomRight, new Rectangle(pbs.LeftStart01 + pbs.LeftWidth01 + pbs.PicWidth, pbs.TopStart01 + pbs.TopHeight01 + pbs.PicHeight, pbs.RightWidth01, pbs.BottomHeight01), 
					0, 0, pbs.RightWidth01, pbs.BottomHeight01, GraphicsUnit.Pixel, imageAttribut);

				g.DrawImage (pbs.BmpBottom, new Rectangle (pbs.LeftStart01 + pbs.LeftWidth01, pbs.TopStart01 + pbs.TopHeight01 + pbs.PicHeight, pbs.PicWidth, pbs.BottomHeight01), 
					0, 0, pbs.PicWidth, pbs.BottomHeight01, GraphicsUnit.Pixel, imageAttribut);

				g.DrawImage (pbs.BmpMiddle, new Rectangle (pbs.LeftStart01 + pbs.LeftWidth01, pbs.TopStart01 + pbs.TopHeight01, pbs.PicWidth, pbs.PicHeight), 
					0, 0, pbs.PicWidth, pbs.PicHeight, GraphicsUnit.Pixel, imageAttribut);

				// Hintergrund farbig einfüllen
				Rectangle colorizerRectangle = new Rectangle (
					pbs.LeftStart01, pbs.TopStart01,
					pbs.LeftWidth01 + pbs.PicWidth + pbs.RightWidth01, 
					pbs.TopHeight01 + pbs.PicHeight + pbs.BottomHeight01);
				// blended background
				Color c = cvd.BmColorMani.FilterColor;
				// Keeps the RGB of FilterColor but replaces its alpha with FilterAlpha, so the
				// fill tints the bitmaps below instead of hiding them.
				c = Color.FromArgb (cvd.BmColorMani.FilterAlpha, c);
				Brush b = new SolidBrush (c);
				g.FillRectangle (b, colorizerRectangle);
				// A new brush is created and disposed on every paint.
				b.Dispose ();
			} else if (clockCase.SimpleNoPic) {
				// If SimpleNoPic is off and BmpTopLeft is null, neither branch runs and only the
				// corner step below can paint.
				Rectangle tRect = new Rectangle (pbs.LeftStart01, pbs.TopStart01,
					pbs.LeftWidth01 + pbs.PicWidth + pbs.RightWidth01, pbs.TopHeight01 + pbs.PicHeight + pbs.BottomHeight01);
				// normal background
				g.FillRectangle (cvd.BackgroundBrush, tRect);
				// blended background
				Color c = cvd.BmColorMani.FilterColor;
				c = Color.FromArgb (cvd.BmColorMani.FilterAlpha, c);
				Brush b = new SolidBrush (c);
				g.FillRectangle (b, tRect);
				b.Dispose ();
				if (cvd.BorderStyle != ButtonBorderStyle.None) {
					// Insets the border by 2 pixels on each side, so width and height each shrink
					// by 4. For example, a rectangle at (0,0) of 100x80 becomes (2,2) of 96x76.
					tRect.X += 2;
					tRect.Y += 2;
					tRect.Width -= 4;
					tRect.Height -= 4;
					ControlPaint.DrawBorder (g, tRect, cvd.BorderColor, cvd.BorderStyle);
				}
			}
			// transparenten Hintergrund rundmachen
			Point topLeft = new Point (pbs.LeftStart01, pbs.TopStart01);
			Point bottomRight = new Point (
				pbs.LeftStart01 + pbs.PicWidth0 - 1, 
				pbs.TopStart01 + pbs.PicHeight0 - 1);

			// Region of the window will be modified on Windows NT only
			if ((int) System.Environment.OSVersion.Platform == (int) PlatformID.Win32NT) {
				// The product is truncated to an int. For example, CornerWidth 10 and
				// ScaledScaleFactor 1.5 give a radius of 15 and a diameter of 30. A result of 0
				// skips the rounding.
				int radius = (int) (clockCase.Scaler.CornerWidth * clockCase.ScalerIntern.ScaledScaleFactor);
				if (radius != 0) {
					int diameter = 2 * radius;

					// The corner points are inclusive pixel coordinates of the PicWidth0 x
					// PicHeight0 area, which is why the right and bottom points subtract 1.
					Point contentTopLeft = new Point (pbs.LeftStart01, pbs.TopStart01);
					Point contentBottomLeft = new Point (pbs.LeftStart01, pbs.TopStart01 + pbs.PicHeight0 - 1);
					Point contentTopRight = new Point (pbs.LeftStart01 + pbs.PicWidth0 - 1, pbs.TopStart01);
					Point contentBottomRight = new Point (
						pbs.LeftStart01 + pbs.PicWidth0 - 1, 
						pbs.TopStart01 + pbs.PicHeight0 - 1);

					// Each arc's bounding square is diameter+1 wide so it covers the inclusive
					// corner pixel. For example, with the content at x 0, PicWidth0 200 and radius
					// 15, the top-right square starts at 199 - 30 = 169 and spans 169..199.
					Rectangle contentRectTopLeft = new Rectangle (contentTopLeft.X, contentTopLeft.Y, diameter + 1, diameter + 1);
					Rectangle contentRectBottomLeft = new Rectangle (contentBottomLeft.X, contentBottomLeft.Y - diameter, diameter + 1, diameter + 1);
					Rectangle contentRectTopRight = new Rectangle (contentTopRight.X - diameter, contentTopRight.Y, diameter + 1, diameter + 1);
					Rectangle contentRectBottomRight = new Rectangle (contentBottomRight.X - diameter, contentBottomRight.Y - diameter, diameter + 1, diameter + 1);

					GraphicsPath path = new GraphicsPath ();
					path.StartFigure ();
					// Each figure is a quarter arc followed by lines back to the corner point,
					// then closed. This forms the wedge between the curve and the square corner.
					// Arcs start at 180 or 0 degrees, and their sweep sign turns them toward the
					// top or bottom edge.
					path.AddArc (contentRectTopLeft, 180, 90);
					path.AddLines (new Point[2] { new Point (contentTopLeft.X + radius + 1, contentTopLeft.Y), new Point (contentTopLeft.X, contentTopLeft.Y) });
					path.CloseFigure ();

					path.StartFigure ();
					path.AddArc (contentRectBottomLeft, 180, -90);
					// The +1 offsets push the closing lines to the outer edge of the inclusive
					// bottom or right pixel row, so no one-pixel seam is left unfilled.
					path.AddLines (new Point[2] { new Point (contentBottomLeft.X + radius + 1, contentBottomLeft.Y + 1), new Point (contentBottomLeft.X, contentBottomLeft.Y + 1) });
					path.CloseFigure ();

					path.StartFigure ();
					path.AddArc (contentRectTopRight, 0, -90);
					path.AddLines (new Point[2] { new Point (contentTopRight.X - radius, contentTopRight.Y), new Point (contentTopRight.X + 1, contentTopRight.Y) });
					path.CloseFigure ();

					path.StartFigure ();
					path.AddArc (contentRectBottomRight, 0, 90);
					path.AddLines (new Point[2] { new Point (contentBottomRight.X - radius, contentBottomRight.Y + 1), new Point (contentBottomRight.X + 1, contentBottomRight.Y + 1) });
					path.CloseFigure ();

					Color color = clockCase.CaseDataIntern.TransparentColor;
					Brush brush = new SolidBrush (color);
					Region region = new Region (path);

					// All four wedges are filled in one call; the path, region and brush are
					// disposed afterwards.
					g.FillRegion (brush, region);
					path.Dispose ();
					region.Dispose ();
					brush.Dispose ();
				}
			}
		}
	}
}
