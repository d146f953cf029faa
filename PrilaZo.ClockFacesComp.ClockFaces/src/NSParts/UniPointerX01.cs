using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class UniPointerX01Res
	{
		public Pen forePen;
	}



	internal class UniPointerX01 : UniPointer
	{
		UniPointerX01Res res;

		GraphicsPath path;

		public UniPointerX01(UniPointerTypes uniPointerType)
			: base(uniPointerType)
		{
			MakeResources(false);


			path = new GraphicsPath();

			// length is inherited and already set by base(uniPointerType) when this line runs.
			float x1 = length;
			float x2 = 0f;
			float y1 = 0f;

			path.AddLine(new PointF(x2, y1), new PointF(x1, y1));

		}



		public void SetRes(UniPointerX01Res res)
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
			// The width is set here because the pen is not created in this class, so it may hold
			// any earlier width.
			res.forePen.Width = 3.48f;

			g.DrawPath(res.forePen, path);

		}

	}
}
