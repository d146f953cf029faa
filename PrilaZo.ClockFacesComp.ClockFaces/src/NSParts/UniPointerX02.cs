/*
 * Builds a filled trapezoid hand that narrows from 6.96 tall at the centre to 1.856 at the
 * inherited length. It fills it with the brush from the holder given to SetRes, which must be set
 * before DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class UniPointerX02Res
	{
		public Brush br;

	}



	internal class UniPointerX02 : UniPointer
	{
		UniPointerX02Res res;

		GraphicsPath path;

		public UniPointerX02(UniPointerTypes uniPointerType)
			: base(uniPointerType)
		{
			MakeResources(false);


			path = new GraphicsPath();

			float x1 = length;
			float x2 = 0;
			float y1 = -3.48f;
			// Mirroring y1 and y3 keeps the shape symmetric about the x axis: ±3.48 at the base
			// and ±0.928 at the tip.
			float y2 = y1 * -1f;
			float y3 = -0.928f;
			float y4 = y3 * -1f;
			

			// AddPolygon closes the figure itself, so repeating the first point only adds a
			// zero-length edge.
			path.AddPolygon(new PointF[] {
				new PointF(x2, y1), 
				new PointF(x1, y3), 
				new PointF(x1, y4), 
				new PointF(x2, y2), 
				new PointF(x2, y1) 
			});

		}



		public void SetRes(UniPointerX02Res res)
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
			g.FillPath(res.br, path);
		}

	}
}
