using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class SharedX05
	{

		private SharedX05()
		{
		}


		/// <summary>
		/// Appends a shaft line from 0 to x2 to path01, and a ring plus a tail line from the ring's
		/// far edge to length to path02. Both paths belong to the caller and are not cleared.
		/// </summary>
		public static void MakePath(GraphicsPath path01, GraphicsPath path02, float rcorr, float xcorr01, float length)
		{
			float x1 = length;
			float x2 = length / 3f + xcorr01;
			float x0 = 0f;
			float y = 0f;
			// The radius is 6 × rcorr × 1.16. rcorr 1 gives 6.96, and the ring then ends at x2 +
			// 13.92.
			float r = 6f * rcorr * 1.16f;

			float ellipseX = x2;
			float ellipseY = -r;
			float ellipseSize = 2f * r;
			float x3 = x2 + ellipseSize;

			path01.AddLine(new PointF(x0, y), new PointF(x2, y));

			path02.StartFigure();
			path02.AddEllipse(ellipseX, ellipseY, ellipseSize, ellipseSize);
			// A new figure keeps the tail from being joined to the ring's start point.
			path02.StartFigure();
			path02.AddLine(new PointF(x3, y), new PointF(x1, y));
		}

	}
}
