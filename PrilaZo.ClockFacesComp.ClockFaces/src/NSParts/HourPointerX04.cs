/*
 * Builds the hour hand outline once through SharedX04, using length 40 and no x shift, and fills
 * it with the brush from the holder given to SetRes. That outline's base is 6.96 wide, and SetRes
 * has to come before DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class HourPointerX04Res
	{
		public Brush br;
	}



	internal class HourPointerX04 : HourPointer
	{

		HourPointerX04Res res;

		GraphicsPath path;


		public HourPointerX04()
			: base()
		{

			MakeResources(false);



			path = new GraphicsPath();


			// With length 40 the bend points lie at (18.33, -8.12) and (23.33, -2.03), mirrored
			// below the axis.
			float ctrlPointY01 = 6.96f;
			SharedX04.MakePath(path, ctrlPointY01, 40f, 0f);
		}




		public void SetRes(HourPointerX04Res res)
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
