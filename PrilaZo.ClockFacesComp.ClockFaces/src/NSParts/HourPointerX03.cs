/*
 * Builds the hour hand outline once through SharedX03, using length 40 and no x shift, and fills
 * it with the brush from the holder given to SetRes. DoPaint reads that holder, so SetRes has to
 * come first.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class HourPointerX03Res
	{
		public Brush br;
	}



	internal class HourPointerX03 : HourPointer
	{

		HourPointerX03Res res;

		GraphicsPath path;


		public HourPointerX03()
			: base()
		{

			MakeResources(false);



			path = new GraphicsPath();


			// This is how far the first control point pulls the curve off the axis. With length 40
			// it sits at (18.33, -10.44) above and mirrors below.
			float ctrlPointY01 = 9.28f;
			SharedX03.MakePath(path, ctrlPointY01, 40f, 0f);
		}


		public void SetRes(HourPointerX03Res res)
		{

			this.res = res;
		}


		protected override void MakeResources(bool dispose){
			
		}



		private void DisposeRes()
		{
			
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();
		}


		internal override void DoPaint(Graphics g){

			g.FillPath(res.br, path);
		}


	}
}
