/*
 * Appends a closed, symmetric hand outline to a caller-supplied path without clearing it. The base
 * is 6.96 wide and tapers to 2.32 at x2. The side bulge is made of straight segments through the
 * same points that SharedX03 uses as Bezier control points, and the hand ends in a flat tip 1.856
 * wide.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class SharedX04
	{

		/// <summary>
		/// The private constructor stops instances from being made, so only the static MakePath is
		/// used.
		/// </summary>
		private SharedX04()
		{
		}


		public static void MakePath(GraphicsPath path, float ctrlPointY01, float length, float xcorr01)
		{
			float x1 = length;
			float x2 = length / 3f + xcorr01;
			float x3 = 0.85f * length - xcorr01;
			float x0 = 0f;

			float y1 = -3.48f;
			float y2 = 3.48f;
			float y3 = -1.16f;
			float y4 = 1.16f;
			float y5 = -1.044f;
			float y6 = 1.044f;
			float y7 = -0.928f;
			float y8 = 0.928f;

			float scale = 1f / length;
			// With length 40 this offset is 0.87, and with length 58 it is about 0.6.
			float ctrlPointY02 = 30f * scale * 1.16f;
			float ctrlPointX01 = 5f;
			float ctrlPointX02 = 10f;

			path.AddLine(new PointF(x0, y1), new PointF(x2, y3));
			// AddLines joins these four points with straight segments, giving an angular bulge
			// that peaks at ctrlPointY01 + 1.16 from the axis.
			path.AddLines(new PointF[] {
				new PointF(x2, y3),
				new PointF(x2 + ctrlPointX01, y3 - ctrlPointY01),
				new PointF(x2 + ctrlPointX02, y3 - ctrlPointY02),
				new PointF(x3, y5)
			});
			path.AddLine(new PointF(x3, y5), new PointF(x1, y7));
			path.AddLine(new PointF(x1, y7), new PointF(x1, y8));
			path.AddLine(new PointF(x1, y8), new PointF(x3, y6));
			path.AddLines(new PointF[] {
				new PointF(x3, y6),
				new PointF(x2 + ctrlPointX02, y4 + ctrlPointY02),
				new PointF(x2 + ctrlPointX01, y4 + ctrlPointY01),
				new PointF(x2, y4)
			});
			path.AddLine(new PointF(x2, y4), new PointF(x0, y2));
			path.AddLine(new PointF(x0, y2), new PointF(x0, y1));
		}

	}
}
