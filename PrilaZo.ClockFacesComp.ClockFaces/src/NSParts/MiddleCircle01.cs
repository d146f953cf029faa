/*
 * Holds a circle of radius 4 centred on the origin as a path, for the hub of a hand.
 */
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class MiddleCircle01
	{

		GraphicsPath pathCircle;


		public MiddleCircle01()
		{
			pathCircle = new GraphicsPath();

			Define();
		}


		public void Dispose()
		{
			pathCircle.Dispose();
		}


		private void Define()
		{
			float cx = 0f;
			float cy = 0f;
			float r = 4f;

			float d = 2f * r;
			// The bounding box starts at (-4, -4) and is 8 wide and 8 high.
			float x = cx - r;
			float y = cy - r;

			pathCircle.AddEllipse(x, y, d, d);
		}


		/// <summary>
		/// This returns the owned path itself, so callers should leave freeing it to Dispose.
		/// </summary>
		public GraphicsPath Path
		{
			get { return pathCircle; }
		}

	}
}
