/*
 * Builds an open V for the minute hand: two lines from the base at y -2 and y 2 meet at the tip
 * (58, 0). It is stroked 1.5 wide with the pen from the holder set through SetRes, which must be
 * set before DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class MinutePointer00BRes
	{
		public Pen forePen;
	}
	

	internal class MinutePointer00B : MinutePointer
	{
		MinutePointer00BRes res;

		GraphicsPath path;

		public MinutePointer00B()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();

			float x1 = 58f;
			float x2 = 0;
			float y1 = 0;
			float y2 = -2f;
			float y3 = 2f;

			// Neither line returns to the base, so the figure stays open and only strokes are
			// visible.
			path.AddLine(new PointF(x2, y2), new PointF(x1, y1));
			path.AddLine(new PointF(x1, y1), new PointF(x2, y3));
		}


		public void SetRes(MinutePointer00BRes res)
		{
			this.res = res;
		}



		protected override void MakeResources(bool dispose)
		{
		}



		private void DisposeRes()
		{
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();
		}


		internal override void DoPaint(Graphics g)
		{
			res.forePen.Width = 1.5f;

			g.DrawPath(res.forePen, path);

		}


	}
}
