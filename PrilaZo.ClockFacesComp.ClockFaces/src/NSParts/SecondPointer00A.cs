/*
 * Builds a second hand made of two parallel lines, at y -1 and +1, running from 0 to 56. It
 * strokes them with a pen it owns, built from foreColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class SecondPointer00A : SecondPointer
	{

		Pen forePen;

		GraphicsPath path;

		public SecondPointer00A()
			: base()
		{
			MakeResources(false);


			path = new GraphicsPath();

			float x1 = 56f;
			float x2 = 0f;
			float y1 = -1f;
			float y2 = +1f;

			// StartFigure keeps the two lines as separate figures, so no segment joins their ends.
			path.StartFigure();
			path.AddLine(new PointF(x2, y1), new PointF(x1, y1));

			path.StartFigure();
			path.AddLine(new PointF(x2, y2), new PointF(x1, y2));


		}



		protected override void MakeResources(bool dispose)
		{
			// With true, the previous pen is freed before a new one is made. The constructor
			// passes false.
			if (dispose) DisposeRes();


			forePen = new Pen(foreColor, 1.0f);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{
			forePen.Width = 1f;

			g.DrawPath(forePen, path);

		}


	}
}
