/*
 * Builds the minute hand outline once through SharedX03, using length 58 with a shift of 3, and
 * fills it with the brush from the holder given to SetRes. SetRes must precede DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class MinutePointerX03Res
	{
		public Brush br;
	}


	internal class MinutePointerX03 : MinutePointer
	{
		MinutePointerX03Res res;

		GraphicsPath path;

		public MinutePointerX03()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();


			float ctrlPointY01 = 4.64f;
			// The shift moves the curve's start right and its end left. x2 = 58/3 + 3 ≈ 22.33 and
			// x3 = 0.85 × 58 − 3 = 46.3.
			float xcorr01 = 3f;
			SharedX03.MakePath(path, ctrlPointY01, 58f, xcorr01);

		}


		public void SetRes(MinutePointerX03Res res)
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
