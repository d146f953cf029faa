/*
 * Appends a closed, symmetric hand outline to a path the caller supplies; the path is not cleared
 * first. The outline runs along the axis from the base, curves out and back with a cubic Bezier,
 * narrows to a flat tip, and returns along the mirror image.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class SharedX03
	{

		/// <summary>
		/// The private constructor stops instances from being made, so only the static MakePath is
		/// used.
		/// </summary>
		private SharedX03()
		{
		}


		public static void MakePath(GraphicsPath path, float ctrlPointY01, float length, float xcorr01)
		{
			float x1 = length;
			float x2 = length / 3f + xcorr01;
			float x3 = 0.85f * length - xcorr01;
			float x0 = 0f;

			float y1 = -1.16f;
			float y2 = 1.16f;
			float y3 = -1.16f;
			float y4 = 1.16f;
			float y5 = -1.044f;
			float y6 = 1.044f;
			float y7 = -0.928f;
			float y8 = 0.928f;

			float scale = 1f / length;
			// The second control point's offset shrinks as the hand gets longer. Length 40 gives
			// 30/40 × 1.16 = 0.87, and length 58 gives about 0.6.
			float ctrlPointY02 = 30f * scale * 1.16f;
			float ctrlPointX01 = 5f;
			float ctrlPointX02 = 10f;

			// The trace goes from (0,-1.16) to x2, bulges through the control points to
			// (x3,-1.044), reaches the tip (length,-0.928), crosses to (length,0.928), and mirrors
			// back to (0,1.16). A last line then returns to the start.
			path.AddLine(new PointF(x0, y1), new PointF(x2, y3));
			path.AddBezier(new PointF(x2, y3), new PointF(x2 + ctrlPointX01, y3 - ctrlPointY01), new PointF(x2 + ctrlPointX02, y3 - ctrlPointY02), new PointF(x3, y5));
			path.AddLine(new PointF(x3, y5), new PointF(x1, y7));
			path.AddLine(new PointF(x1, y7), new PointF(x1, y8));
			path.AddLine(new PointF(x1, y8), new PointF(x3, y6));
			path.AddBezier(new PointF(x3, y6), new PointF(x2 + ctrlPointX02, y4 + ctrlPointY02), new PointF(x2 + ctrlPointX01, y4 + ctrlPointY01), new PointF(x2, y4));
			path.AddLine(new PointF(x2, y4), new PointF(x0, y2));
			path.AddLine(new PointF(x0, y2), new PointF(x0, y1));
		}

	}
}
