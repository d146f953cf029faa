/*
 * Cuts a case picture into a 3x3 grid of parts, four corners, four edges and the middle, using the
 * border sizes and start offsets of a CaseData. The middle's size (SideWidth, SideHeight) is what
 * is left of the picture once start offsets and borders are taken away. It is the reference size
 * that DoAutoScale divides by and PicBitmapsScaled multiplies. The parts are cut once, in the
 * constructor, and Dispose releases them together with the source picture. With an empty name
 * there are no parts, and the side size is a 200x200 placeholder.
 */
using System.Drawing;
using PrilaZo.CaseComp01.CaseDatas;

namespace PrilaZo.CaseComp01.Cases
{
	/// <summary>
	/// PicBitmaps owns original picture parts of a CaseData which is to be used when painting a clock.
	/// </summary>
	internal class PicBitmaps{
		private CaseData	caseData;
		private Bitmap	caseBitmap;
		/// <summary>
		/// Middle size in source pixels; both stay 0 when the case has a name but no picture was
		/// given.
		/// </summary>
		private int		sideHeight;
		private int		sideWidth;
		private Bitmap	bmpTopLeft				= null;
		private Bitmap	bmpLeft					= null;
		private Bitmap	bmpBottomLeft			= null;
		private Bitmap	bmpTop					= null;
		private Bitmap	bmpTopRight				= null;
		private Bitmap	bmpRight				= null;
		private Bitmap	bmpBottomRight			= null;
		private Bitmap	bmpBottom				= null;
		private Bitmap	bmpMiddle				= null;

		internal PicBitmaps(CaseData caseData, Bitmap caseBitmap)
		{
			this.caseData		= caseData;
			this.caseBitmap		= caseBitmap;
			PrepareBitmaps();
		}
		internal void Dispose()
		{
			if (caseBitmap != null)
				caseBitmap.Dispose();
			DisposeBms();
		}
		private void DisposeBms()
		{
			// Only bmpTopLeft is checked, since PrepareBitmaps creates all nine parts together.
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
		internal int SideHeight{
			get { return sideHeight; }
		}
		internal int SideWidth{
			get { return sideWidth; }
		}

		private void PrepareBitmaps()
		{
			if (bmpTopLeft != null) 
				DisposeBms();
			if (caseBitmap == null) {
				bmpTopLeft = null;
				bmpLeft = null;
				bmpBottomLeft = null;
				bmpTop = null;
				bmpTopRight = null;
				bmpRight = null;
				bmpBottomRight = null;
				bmpBottom = null;
				bmpMiddle = null;
			}
			CaseData cd = caseData;
			if (caseData.Name.Length != 0 && caseBitmap != null) {
				// Example: a picture 300 high with TopStart 1, TopHeight 30, BottomHeight 30 and
				// BottomStart 1 gives sideHeight 300 - 62 = 238; a picture smaller than its
				// borders gives a negative size.
				sideHeight		= caseBitmap.Height- (cd.TopStart + cd.TopHeight + cd.BottomHeight + cd.BottomStart);
				sideWidth		= caseBitmap.Width - (cd.LeftStart + cd.LeftWidth + cd.RightWidth + cd.RightStart);

				// Each rectangle starts where its neighbour ends. Columns begin at LeftStart,
				// LeftStart+LeftWidth and LeftStart+LeftWidth+sideWidth. Rows begin at TopStart,
				// TopStart+TopHeight and TopStart+TopHeight+sideHeight. RightStart and BottomStart
				// only shrink the side sizes.
				Rectangle srcRectTopLeft		= new Rectangle(cd.LeftStart,						cd.TopStart,								cd.LeftWidth,		cd.TopHeight	);
				Rectangle srcRectLeft			= new Rectangle(cd.LeftStart,						cd.TopStart + srcRectTopLeft.Height,		cd.LeftWidth,		sideHeight		);
				Rectangle srcRectBottomLeft		= new Rectangle(cd.LeftStart,						cd.TopStart + srcRectTopLeft.Height + srcRectLeft.Height,cd.LeftWidth, cd.BottomHeight	);	
				Rectangle srcRectTop			= new Rectangle(cd.LeftStart + cd.LeftWidth,		cd.TopStart,								sideWidth,			cd.TopHeight	);
				Rectangle srcRectTopRight		= new Rectangle(cd.LeftStart + cd.LeftWidth + sideWidth, cd.TopStart,						cd.RightWidth,		cd.TopHeight	);	
				Rectangle srcRectRight			= new Rectangle(cd.LeftStart + cd.LeftWidth + sideWidth, cd.TopStart + cd.TopHeight,		cd.RightWidth, sideHeight			);
				Rectangle srcRectBottomRight	= new Rectangle(cd.LeftStart + cd.LeftWidth + sideWidth, cd.TopStart + cd.TopHeight + srcRectRight.Height, cd.RightWidth, cd.BottomHeight);
				Rectangle srcRectBottom			= new Rectangle(cd.LeftStart + cd.LeftWidth,		cd.TopStart + cd.TopHeight + srcRectRight.Height,  sideWidth, cd.BottomHeight);
				Rectangle srcRectMiddle			= new Rectangle(cd.LeftStart + cd.LeftWidth, cd.TopStart + cd.TopHeight,		sideWidth, sideHeight);
				// Each part is a new Bitmap in the source pixel format and is released on its own
				// in DisposeBms.
				bmpTopLeft						= caseBitmap.Clone(srcRectTopLeft,		caseBitmap.PixelFormat);
				bmpLeft							= caseBitmap.Clone(srcRectLeft,			caseBitmap.PixelFormat);
				bmpBottomLeft					= caseBitmap.Clone(srcRectBottomLeft,	caseBitmap.PixelFormat);
				bmpTop							= caseBitmap.Clone(srcRectTop,			caseBitmap.PixelFormat);
				bmpTopRight						= caseBitmap.Clone(srcRectTopRight,		caseBitmap.PixelFormat);
				bmpRight						= caseBitmap.Clone(srcRectRight,		caseBitmap.PixelFormat);
				bmpBottomRight					= caseBitmap.Clone(srcRectBottomRight,	caseBitmap.PixelFormat);
				bmpBottom						= caseBitmap.Clone(srcRectBottom,		caseBitmap.PixelFormat);
				bmpMiddle						= caseBitmap.Clone(srcRectMiddle,		caseBitmap.PixelFormat);
			} else if (caseData.Name.Length == 0) {
				// make a dummy
				sideHeight = 200;
				// A nameless case gets a 200x200 placeholder middle, so DoAutoScale and DoScale
				// still have a nonzero size to divide and multiply.
				sideWidth  = 200;
			}
		}
	}
}
