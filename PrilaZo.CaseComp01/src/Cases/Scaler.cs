/*
 * Holds the scaling inputs (width, height, scale, frame scale, base scale, corner width) and
 * derives three scaled factors from them. Each setter acts only when the value actually changes:
 * it recomputes the derived factors with CalcScaledData and then notifies listeners. The four
 * factor setters and BaseScale raise evScaled, while CornerWidth raises evUpdateGui instead.
 * Because every field starts at 1, the derived factors are consistent before any setter runs.
 */
using System;
namespace PrilaZo.CaseComp01.Cases
{
	/// <summary>
	/// Summary description for Scaler.
	/// </summary>
	internal class Scaler: InterfSc.IScaler {

		private double widthFactor = 1;
		private double heightFactor = 1;
		private double scaleFactor = 1;
		private double frameScaleFactor = 1;
		private double scaledWidthFactor = 1;
		private double scaledHeightFactor = 1;
		private double scaledScaleFactor = 1;
		private double baseScale = 1;
		private int cornerWidth = 0;

		internal Scaler () {}

		/// <summary>
		/// Raises evScaled without recomputing anything, so listeners can read the initial factors,
		/// which are all 1 at this point.
		/// </summary>
		internal void Init () { RaiseEventScaled (); }

		internal double WidthFactor {
			get { return widthFactor; }
			set {
				if (widthFactor != value) {
					widthFactor = value;
					CalcScaledData (); 
					RaiseEventScaled ();
				}
			}
		}
		internal double HeightFactor {
			get { return heightFactor; }
			set {
				if (heightFactor != value) {
					heightFactor = value;
					CalcScaledData (); 
					RaiseEventScaled ();
				}
			}
		}
		public double ScaleFactor {
			get { return scaleFactor; }
			set {
				if (scaleFactor != value) {
					scaleFactor = value;
					CalcScaledData ();
					RaiseEventScaled ();
				}
			}
		}
		public double FrameScaleFactor {
			get { return frameScaleFactor; }
			set {
				if (frameScaleFactor != value) {
					frameScaleFactor = value;
					CalcScaledData ();
					RaiseEventScaled ();
				}
			}
		}
		public int CornerWidth {
			get { return cornerWidth; }
			set {
				if (cornerWidth != value) {
					cornerWidth = value;
					CalcScaledData ();
					// CalcScaledData never reads cornerWidth, so the derived factors stay the
					// same; only the GUI is asked to repaint, and evScaled does not fire.
					if (evUpdateGui != null) evUpdateGui ();
				}
			}
		}

		internal double ScaledWidthFactor { get { return scaledWidthFactor; } }
		internal double ScaledHeightFactor { get { return scaledHeightFactor; } }
		internal double ScaledScaleFactor { get { return scaledScaleFactor; } }
		public double BaseScale { 
			get { return baseScale; } 
			set {
				if (baseScale != value) {
					baseScale = value;
					CalcScaledData (); 
					RaiseEventScaled ();
				}
			}
		}

		internal void CalcScaledData () {
			// A baseScale of 0 gives an infinite double here rather than an exception. Example:
			// widthFactor 2, baseScale 2 and frameScaleFactor 0.5 give a scaledWidthFactor of 2 *
			// 0.5 / 0.5 = 2; scaleFactor 1 gives a scaledScaleFactor of 1 * 2 * 0.5 = 1.
			double bScaleInv = 1 / baseScale;

			scaledWidthFactor = widthFactor * bScaleInv / frameScaleFactor;
			scaledHeightFactor = heightFactor * bScaleInv / FrameScaleFactor;
			scaledScaleFactor = scaleFactor * baseScale * frameScaleFactor;
		}

		internal event EventHandler evScaled;
		private void RaiseEventScaled () {
			if (evScaled != null) evScaled (this, EventArgs.Empty);
		}

		internal event DelUpdateGui evUpdateGui;
		internal delegate void DelUpdateGui ();
	}
}
