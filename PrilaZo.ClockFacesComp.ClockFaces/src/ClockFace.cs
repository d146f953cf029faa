/*
 * Bundles a background layer and a foreground layer built around the same AnaScaler, so both paint
 * with one shared geometry. The scaler is passed in and is not disposed here; Dispose releases
 * only the two layers, and the scaler's owner must dispose it separately.
 */
namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for ClockFace.
	/// </summary>
	internal class ClockFace : IClockFace
	{
		protected AnaScaler anaScaler;

		protected ClockFaceBackground background;
		protected ClockFaceForeground foreground;

		//////////////////////////////////////////////
		//
		// ctor
		//
		internal ClockFace(AnaScaler anaScaler)
		{
			this.anaScaler = anaScaler;

			// create background and foreground
			background = new ClockFaceBackground(anaScaler);
			foreground = new ClockFaceForeground(anaScaler);
		}

		internal void Dispose()
		{
			// Release background and foreground
			background.Dispose();
			foreground.Dispose();
		}


		//////////////////////////////////////////////
		//
		// public
		//
		public IClockFaceBackground Background
		{
			// Returns the concrete ClockFaceBackground, which ClockFaceManager relies on when it
			// casts back to call SetParts.
			get { return background; }
		}

		public IClockFaceForeground Foreground
		{
			get { return foreground; }
		}
	}
}
