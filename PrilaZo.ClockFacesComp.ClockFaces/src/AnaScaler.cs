/*
 * Keeps the geometry of an analog clock face: fixed constants describe the face in a 144 by 144
 * design space, and per-instance fields hold the real bounds it is drawn into. Setting AnaBounds
 * stores the target rectangle and immediately calls DoScale, so every assignment rescales.
 * CalcCircleBounds derives the centered square circleBounds from anaBounds. The Matrix created in
 * the constructor is exposed through BaseScaleMatrix for drawing code and is released by Dispose,
 * so the scaler must outlive everything that draws with that matrix.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	internal enum UniPointerTypes
	{
		hour,
		minute
	};

	/// <summary>
	/// Summary description for AnaScaler.
	/// </summary>
	internal partial class AnaScaler : IAnaScaler
	{
		public const float c_normCircleBoundsWidth  = 144.0f;
		public const float c_normCircleBoundsHeight = 144.0f;
		/// <summary>
		/// The radius is half of the 144-unit width and height of the design square, so these three
		/// constants must change together.
		/// </summary>
		public const float c_normCircleBoundsRadius = 72.0f;
		public const float c_middlePointRadius   = 6.00f;
		public const float c_hourPointerLen  = 40.0f;
		public const float c_minutePointerLen= 58.0f;
		public const float c_secondPointerLen= 56.0f;
		public const float c_numberLength = 10.0f;
		public const float c_numberStartPosX = 62.0f;
		public const float c_lineWidth = 1.16f;
		public const float c_lineWidthSecFac = 1.9f;
		public const int c_deco_alpha_medium = 9;
		public const int c_deco_alpha_light = 3;

		/// <summary>
		/// Created once per instance and released only in Dispose.
		/// </summary>
		private Matrix baseScaleMatrix;
		/// <summary>
		/// Static, so the value is shared by every AnaScaler instance; writing it from one scaler
		/// changes what all others return through c_pointerStartPoint.
		/// </summary>
		private static PointF _c_pointerStartPoint;
		private static PointF _c_middlePoint;
		private RectangleF circleBounds;
		private RectangleF amPmBounds;
		/// <summary>
		/// Starts as a 10 by 10 rectangle at (10,10) until a caller assigns AnaBounds; the
		/// Rectangle converts implicitly to RectangleF.
		/// </summary>
		private RectangleF anaBounds = new Rectangle(10, 10, 10, 10);
		private PointF middlePoint;
		private float scaleFactor;

		//////////////////////////////////////////////
		//
		// ctor
		//
		public AnaScaler()
		{
			baseScaleMatrix = new Matrix();
		}



		/// <summary>
		/// Releases the GDI+ matrix; BaseScaleMatrix must not be used after this call.
		/// </summary>
		public void Dispose()
		{
			baseScaleMatrix.Dispose();
		}
	
		
		//////////////////////////////////////////////
		//
		// public
		// 
		public RectangleF AnaBounds
		{
			get { return anaBounds; }
			set
			{
				anaBounds = value;
				// Runs on every assignment, even when the new value equals the old one.
				DoScale();
			}
		}
		
		//////////////////////////////////////////////
		//
		// private
		// 
		void CalcCircleBounds()
		{
			// Use the smaller interval for full page scalling
			RectangleF newCircleBounds = anaBounds;
			// Shrinks by one unit on each side, so the square is fitted into a rectangle two units
			// smaller in width and in height.
			newCircleBounds.Inflate(-1, -1);

			// The shorter side becomes the square's edge and the longer side is centered: for
			// anaBounds (0,0,200,100) the inflated rectangle is (1,1,198,98), the X branch adds
			// (198-98)/2 = 50 and gives (51,1,98,98). Equal sides skip both branches unchanged.
			if (newCircleBounds.Width < newCircleBounds.Height)
			{
				// Draw on center
				newCircleBounds.Y += (newCircleBounds.Height - newCircleBounds.Width) / 2;

				// Make squer
				newCircleBounds.Height = newCircleBounds.Width;
			}
			else if (newCircleBounds.Height < newCircleBounds.Width)
			{
				// Draw on center
				newCircleBounds.X += (newCircleBounds.Width - newCircleBounds.Height) / 2;

				// Make squer
				newCircleBounds.Width = newCircleBounds.Height;
			}

			circleBounds = newCircleBounds;
		}
		public RectangleF CircleBounds
		{
			get { return circleBounds; }
		}

		public RectangleF AmPmBounds { get { return amPmBounds; } }

		static public PointF c_pointerStartPoint { get { return _c_pointerStartPoint; } }
		static public PointF c_middlePoint { get { return _c_middlePoint; } }

		private PointF MiddlePoint { get { return middlePoint; } }

		internal Matrix BaseScaleMatrix { get { return baseScaleMatrix; } }

		//////////////////////////////////////////////
		//
		// public events
		//
		public event EventHandler evScaled;
	}
}
