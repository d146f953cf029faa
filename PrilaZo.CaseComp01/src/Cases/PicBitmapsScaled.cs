/*
 * Holds the nine picture parts resized to the current scale, with the scaled border sizes and
 * middle size that Case reads for layout and the border region. DoScale is the one entry point:
 * the constructor calls it with factors of 1, and Case calls it after each Scaler change. It first
 * works out every size from the CaseData and the original SideWidth and SideHeight. Then, if
 * original parts exist, it rebuilds the scaled bitmaps from those sizes. Without original parts
 * only the sizes change, which is how picture-less cases still get a layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.CaseComp01.CaseDatas;
using PrilaZo.CaseComp01.Cases;
using PrilaZo.CaseComp01.VisualDatas;
using PrilaZo.Design01.VisualDatas;

namespace PrilaZo.CaseComp01.Cases
{
	/// <summary>
	/// PicBitmapsScaled owns scaled picture parts of a CaseData which is to be used when painting a clock.
	/// </summary>
	internal class PicBitmapsScaled{
		private CaseData		caseData;
		private PicBitmaps		picBitmaps;
		private	Bitmap			bmpTopLeft				= null;
		private Bitmap			bmpLeft					= null;
		private Bitmap			bmpBottomLeft			= null;
		private Bitmap			bmpTop					= null;
		private Bitmap			bmpTopRight				= null;
		private Bitmap			bmpRight				= null;
		private Bitmap			bmpBottomRight			= null;
		private Bitmap			bmpBottom				= null;
		private Bitmap			bmpMiddle				= null;
		/// <summary>
		/// Scaled start offsets and border sizes; these starting values are replaced by the DoScale
		/// call in the constructor.
		/// </summary>
		private	int				topStart01				= 0;
		private int				bottomStart01			= 10;
		private int				leftStart01				= 0;
		private int				rightStart01			= 10;
		private int				topHeight01				= 10;
		private int				bottomHeight01			= 10;
		private int				leftWidth01				= 10;
		private int				rightWidth01			= 10;
		private int				picWidth				= 10;
		private int				picHeight				= 10;
		/// <summary>
		/// Whole scaled case size: left border + middle + right border across, top border + middle
		/// + bottom border down.
		/// </summary>
		private int				picWidth0				= 10;
		private int				picHeight0				= 10;

		internal PicBitmapsScaled(CaseData caseData, PicBitmaps picBitmaps)
		{
			this.caseData		= caseData;
			this.picBitmaps		= picBitmaps;
			DoScale(1, 1, 1);
		}
		internal void Dispose()
		{
			DisposeBms();
		}
		internal void DoScale(double scaledScaleFactor, double scaledWidthFactor, double scaledHeightFactor)
		{
			CaseData cd				= caseData;
			topStart01				= 0;
			leftStart01				=  0;
			// Each border is scaled and truncated, then held to at least 1 pixel; e.g. BottomStart
			// 1 at scale 0.5 gives 0.5, then 0, then 1.
			bottomStart01			= (int)(cd.BottomStart		* scaledScaleFactor);
			bottomStart01			= bottomStart01 > 0 ? bottomStart01 : 1;
			rightStart01			= (int)(cd.RightStart		* scaledScaleFactor);
			rightStart01			= rightStart01 > 0 ? rightStart01	: 1;
			topHeight01				= (int)(cd.TopHeight		* scaledScaleFactor);
			topHeight01				= topHeight01 > 0 ? topHeight01		: 1;
			bottomHeight01			= (int)(cd.BottomHeight		* scaledScaleFactor);
			bottomHeight01			= bottomHeight01 > 0 ? bottomHeight01 : 1;
			leftWidth01				= (int)(cd.LeftWidth		* scaledScaleFactor);
			leftWidth01				= leftWidth01 > 0 ? leftWidth01		: 1;
			rightWidth01			= (int)(cd.RightWidth		* scaledScaleFactor);
			rightWidth01			= rightWidth01 > 0 ? rightWidth01	: 1;

			int orgPicWidth			= picBitmaps.SideWidth;
			int orgPicHeight		= picBitmaps.SideHeight;
			// The middle is scaled by its own shape factor and the overall scale: SideWidth 200,
			// width factor 1.8 and scale 1.0 give 360. Unlike the borders, it has no minimum and
			// can become 0.
			picWidth				= (int)(orgPicWidth * scaledWidthFactor * scaledScaleFactor);
			picHeight				= (int)(orgPicHeight * scaledHeightFactor * scaledScaleFactor);
			// These totals are the outer outline that CalcBorderRegion in Case draws around.
			picWidth0				= leftWidth01 + picWidth + rightWidth01;
			picHeight0				= topHeight01 + picHeight + bottomHeight01;

			// geänderten scaleFactor braucht man auch für die Bitmaps!
			if (picBitmaps != null && picBitmaps.BmpTopLeft != null)
				ScaleBitmaps();
		}
		private void DisposeBms()
		{
			if (bmpTopLeft != null) {
				bmpTopLeft.Dispose();
				bmpLeft.Dispose();
				bmpBottomLeft.Dispose();
				bmpTop.Dispose();
				bmpTopRight.Dispose();
				bmpRight.Dispose();
				bmpBottomRight.Dispose();
				bmpBottom.Dispose();
				bmpMiddle.Dispose();
			}
		}
		internal Bitmap BmpTopLeft
		{
			get { return bmpTopLeft;	}
		}
		internal Bitmap BmpLeft
		{
			get { return bmpLeft;	}
		}
		internal Bitmap BmpBottomLeft
		{
			get { return bmpBottomLeft;	}
		}
		internal Bitmap BmpTop
		{
			get { return bmpTop;	}
		}
		internal Bitmap BmpTopRight
		{
			get { return bmpTopRight;	}
		}
		internal Bitmap BmpRight 
		{
			get { return bmpRight;	}
		}
		internal Bitmap BmpBottomRight
		{
			get { return bmpBottomRight;	}
		}
		internal Bitmap BmpBottom
		{
			get { return bmpBottom;	}
		}
		internal Bitmap BmpMiddle
		{
			get { return bmpMiddle;	}
		}
		private void ScaleBitmaps()
		{
			PicBitmaps	pcb = picBitmaps;
			// The old scaled parts are released before being replaced; checking bmpTopLeft covers
			// all nine because they are always set together.
			if (bmpTopLeft != null)
				DisposeBms();
			if (pcb == null || pcb.BmpTopLeft == null) {
				bmpTopLeft = null;
				bmpLeft = null;
				bmpBottomLeft = null;
				bmpTop = null;
				bmpTopRight = null;
				bmpRight = null;
				bmpBottomRight = null;
				bmpBottom = null;
				bmpMiddle = null;
			} else { 
				// Each part is made larger than its scaled slot by an overlap of the slot size
				// divided by 35, at least 1 pixel; e.g. a 360-pixel middle gets 360/35 = 10 extra
				// pixels, a 30-pixel border gets 1.
				int dimensionFactor	= 35;
				int leftOverlap		= Math.Max(1, leftWidth01	/ dimensionFactor);
				int topOverlap		= Math.Max(1, topHeight01	/ dimensionFactor);
				int bottomOverlap	= Math.Max(1, bottomHeight01/ dimensionFactor);
				int middleOverlapWidth		= Math.Max(1, picWidth		/ dimensionFactor);
				int rightOverlap		= Math.Max(1, rightWidth01	/ dimensionFactor);
				int middleOverlapHeight	= Math.Max(1, picHeight		/ dimensionFactor);
				// new Bitmap(image, size) draws the original part stretched to the given size, so
				// every part is resampled from its unscaled original and not from an earlier
				// scaled copy.
				bmpTopLeft			= new Bitmap(pcb.BmpTopLeft,	new Size (leftWidth01 + leftOverlap, topHeight01 + topOverlap));
				bmpLeft				= new Bitmap(pcb.BmpLeft,		new Size (leftWidth01 + leftOverlap, picHeight + middleOverlapHeight));
				bmpBottomLeft		= new Bitmap(pcb.BmpBottomLeft,	new Size (leftWidth01 + leftOverlap, bottomHeight01 + bottomOverlap));
				bmpTop				= new Bitmap(pcb.BmpTop,		new Size (picWidth + middleOverlapWidth, topHeight01 + topOverlap));
				bmpTopRight			= new Bitmap(pcb.BmpTopRight,	new Size (rightWidth01 + rightOverlap, topHeight01 + topOverlap));
				bmpRight			= new Bitmap(pcb.BmpRight,		new Size (rightWidth01 + rightOverlap, picHeight + middleOverlapHeight));
				bmpBottomRight		= new Bitmap(pcb.BmpBottomRight, new Size(rightWidth01 + rightOverlap, bottomHeight01 + bottomOverlap));
				bmpBottom			= new Bitmap(pcb.BmpBottom,		new Size (picWidth + middleOverlapWidth, bottomHeight01 + bottomOverlap));
				bmpMiddle			= new Bitmap(pcb.BmpMiddle,		new Size (picWidth + middleOverlapWidth, picHeight + middleOverlapHeight));
			}
		}
		internal int TopStart01{
			get { return topStart01; }
		}
		internal int BottomStart01{
			get { return bottomStart01; }
		}
		internal int LeftStart01{
			get { return leftStart01; }
		}
		internal int RightStart01{
			get { return rightStart01; }
		}
		internal int TopHeight01{
			get { return topHeight01; }
		}
		internal int BottomHeight01{
			get { return bottomHeight01; }
		}
		internal int LeftWidth01{
			get { return leftWidth01; }
		}
		internal int RightWidth01{
			get { return rightWidth01; }
		}
		internal int PicWidth{
			get { return picWidth; }
		}
		internal int PicHeight{
			get { return picHeight; }
		}
		internal int PicWidth0{
			get { return picWidth0; }
		}
		internal int PicHeight0{
			get { return picHeight0; }
		}
	}
}
