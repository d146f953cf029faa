/*
 * Builds the minute hand outline once through SharedX04, using length 58 with a shift of 3, and
 * fills it with the brush from the holder given to SetRes. SetRes must precede DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class MinutePointerX04Res
	{
		public Brush br;
	}
	

	internal class MinutePointerX04 : MinutePointer
	{
		MinutePointerX04Res res;

		GraphicsPath path;

		public MinutePointerX04()
			: base()
		{
			MakeResources(false);


			path = new GraphicsPath();


			float ctrlPointY01 = 4.64f;
			// The bends sit at x2 ≈ 22.33 and x3 = 46.3, with the outer bend point pulled 4.64 +
			// 1.16 = 5.8 off the axis.
			float xcorr01 = 3f;
			SharedX04.MakePath(path, ctrlPointY01, 58f, xcorr01);

		}



		public void SetRes(MinutePointerX04Res res)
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
