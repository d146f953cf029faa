using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// The scaling half of AnaScaler: maps the 144 unit drawing space, centred on (0,0), onto the
	/// circle that fits into AnaBounds.
	/// </summary>
	internal partial class AnaScaler
	{
		void DoScale()
		{
			CalcCircleBounds();

			middlePoint = new PointF(circleBounds.X + circleBounds.Width / 2, circleBounds.Y + circleBounds.Height / 2);
			scaleFactor = circleBounds.Width / c_normCircleBoundsWidth;

			// The parts draw around the origin; the matrix moves it to the circle's centre.
			_c_middlePoint = new PointF(0, 0);
			_c_pointerStartPoint = new PointF(0, 0);
			baseScaleMatrix.Reset();
			baseScaleMatrix.Translate(middlePoint.X, middlePoint.Y);
			baseScaleMatrix.Scale(scaleFactor, scaleFactor);

			// am / pm sits in the lower half of the dial, below the middle point.
			float radius = circleBounds.Width / 2;
			amPmBounds = new RectangleF(middlePoint.X - radius * 0.3f, middlePoint.Y + radius * 0.3f, radius * 0.6f, radius * 0.25f);

			if (evScaled != null)
				evScaled(this, EventArgs.Empty);
		}
	}
}
