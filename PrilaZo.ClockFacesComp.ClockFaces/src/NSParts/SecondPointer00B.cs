/*
 * Builds a second hand from a line from the centre to 56 plus a circle near its end. It owns a pen
 * and brush built from foreColor, strokes the outline, then fills it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class SecondPointer00B : SecondPointer
	{

		Pen forePen;
		Brush br;

		GraphicsPath path;

		public SecondPointer00B()
			: base()
		{
			MakeResources(false);


			path = new GraphicsPath();

			float x1 = 56f;
			float x2 = 0;
			float y = 0;
			// d = 56 − 10 = 46 and r = 3, so the circle spans x 46 to 52 and is centred on the
			// line.
			float d = x1 - 10;
			float r = 6f / 2f;



			path.StartFigure();
			path.AddLine(new PointF(x2, y), new PointF(x1, y));

			path.StartFigure();
			path.AddEllipse(d, y - r, r * 2, r * 2);

		}



		protected override void MakeResources(bool dispose)
		{
			if (dispose) DisposeRes();


			forePen = new Pen(foreColor, 1.0f);
			br = new SolidBrush(foreColor);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{
			g.DrawPath(forePen, path);
			// The fill only adds the circle's interior, because the open line encloses no area.
			g.FillPath(br, path);
		}


	}
}
