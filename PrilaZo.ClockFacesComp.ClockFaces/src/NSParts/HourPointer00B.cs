/*
 * Builds a fixed rectangular hour hand outline once, in the constructor, then fills and strokes it
 * on every paint. The brush and pen come from the holder passed to SetRes and are not created
 * here. DoPaint reads that holder, so SetRes must run before the first paint or the call throws.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class HourPointer00BRes
	{
		public Pen forePen;
		public Brush br;
	}


	internal class HourPointer00B : HourPointer
	{
		HourPointer00BRes res;

		GraphicsPath path;

		public HourPointer00B()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();

			float width = 40f;
			float x = 0;
			float y = -2f;

			// The bar spans x 0 to 40 and y -2 to 3, so it sits one unit below the x axis rather
			// than centred on it.
			RectangleF rec = new RectangleF(x, y, width, 5f);
			path.AddRectangle(rec);
		}


		public void SetRes(HourPointer00BRes res)
		{
			this.res = res;
		}


		protected override void MakeResources(bool dispose)
		{
		}



		private void DisposeRes()
		{
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

		}


		internal override void DoPaint(Graphics g)
		{
			// The width is set on every paint because the pen belongs to the holder object, so
			// whatever width it held before is replaced.
			res.forePen.Width = 1.5f;

			g.FillPath(res.br, path);
			g.DrawPath(res.forePen, path);
		}

	}
}
