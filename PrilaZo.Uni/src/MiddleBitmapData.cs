using System;
using System.Drawing;

namespace PrilaZo.Uni
{
	/// <summary>
	/// The middle piece of a case picture, with the case's active rectangle
	/// (insets: X left, Y top, Width right, Height bottom) and the picture's size.
	/// </summary>
	public class MiddleBitmapData
	{
		private Rectangle combinedClockActiveRect;
		private Bitmap bitmapMiddle;
		private int picWidth;
		private int picHeight;

		public MiddleBitmapData(Rectangle combinedClockActiveRect, Bitmap bitmapMiddle, int picWidth, int picHeight)
		{
			this.combinedClockActiveRect = combinedClockActiveRect;
			this.bitmapMiddle = bitmapMiddle;
			this.picWidth = picWidth;
			this.picHeight = picHeight;
		}

		public Rectangle CombinedClockActiveRect
		{
			get { return combinedClockActiveRect; }
		}

		public Bitmap BitmapMiddle
		{
			get { return bitmapMiddle; }
		}

		public int PicWidth
		{
			get { return picWidth; }
		}

		public int PicHeight
		{
			get { return picHeight; }
		}
	}
}
