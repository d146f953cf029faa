/*
 * Builds a two-part hour hand through SharedX05: path01 is a shaft from the centre to a ring, and
 * path02 is the ring plus a tail to the tip. Both are stroked with the single pen from the holder
 * given to SetRes, which must be set before DoPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class HourPointerX05Res
	{
		public Pen forePen;
	}



	internal class HourPointerX05: HourPointer
	{
		HourPointerX05Res res;



		GraphicsPath path01;
		GraphicsPath path02;


		public HourPointerX05() : base()
		{
			MakeResources(false);

			path01 = new GraphicsPath();
			path02 = new GraphicsPath();

			// With rCorr 1 and length 40, the ring's radius is 6 × 1.16 = 6.96 and it starts at x
			// 13.33. The tail then runs from about 27.25 to 40.
			float rCorr = 1f;
			float xcorr01 = 0f;

			SharedX05.MakePath(path01, path02, rCorr, xcorr01, 40f);
		}





		public void SetRes(HourPointerX05Res res)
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

			path01.Dispose();
			path02.Dispose();

		}


		internal override void DoPaint(Graphics g){

			// To have drawing width = 4.640 --> pen = 4.640 (100% precision)
			res.forePen.Width = 4.64f; 
			// One pen serves both paths and keeps its last width, so each draw must set its own
			// width first.
			g.DrawPath(res.forePen, path01);

			// To have drawing width = 3.48 --> pen = 3.48 (100% precision)
			res.forePen.Width = 3.48f;   
			g.DrawPath(res.forePen, path02);

		}


	}

}
