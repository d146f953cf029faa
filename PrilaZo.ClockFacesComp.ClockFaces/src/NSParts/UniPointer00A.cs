/*
 * Builds a hand of three parallel lines, at y -2, 0 and 2, from the centre out to the inherited
 * length. It strokes them 1 wide with the pen from the holder given to SetRes, which must be
 * called before DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class UniPointer00ARes
	{
		public Pen forePen;
	}



	internal class UniPointer00A: UniPointer
	{
		UniPointer00ARes res;

		GraphicsPath path;

		public UniPointer00A(UniPointerTypes uniPointerType) : base(uniPointerType)
		{
			MakeResources(false);


			path = new GraphicsPath();

			// length comes from the base class and is read only after base(uniPointerType) has
			// run.
			float x1 = length;
			float x2 = 0f;
			float y1 = 0f;
			float y2 = -2f;
			float y3 = 2f;

			// Each line starts its own figure, so no segments join the lines' ends.
			path.StartFigure();
			path.AddLine(new PointF(x2, y2), new PointF(x1, y2));

			path.StartFigure();
			path.AddLine(new PointF(x2, y1), new PointF(x1, y1));

			path.StartFigure();
			path.AddLine(new PointF(x2, y3), new PointF(x1, y3));

		}



		public void SetRes(UniPointer00ARes res)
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
			// The width is set on every paint because the pen belongs to the holder object.
			res.forePen.Width = 1f;

			g.DrawPath(res.forePen, path);

		}

	}
}
