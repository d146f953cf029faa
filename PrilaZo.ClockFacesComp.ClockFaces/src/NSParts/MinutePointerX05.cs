/*
 * Builds a two-part minute hand through SharedX05: a shaft to a ring, then the ring plus a tail.
 * Both parts are stroked with the single pen from the holder given to SetRes, at two widths.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class MinutePointerX05Res
	{
		public Pen forePen;
	}
	

	internal class MinutePointerX05 : MinutePointer
	{
		MinutePointerX05Res res;



		GraphicsPath path01;
		GraphicsPath path02;



		public MinutePointerX05() : base()
		{
			MakeResources(false);

			path01 = new GraphicsPath();
			path02 = new GraphicsPath();


			// rCorr 0.75 gives a radius of 6 × 0.75 × 1.16 = 5.22. The shift of 10 puts the ring
			// at x ≈ 29.33 to 39.77, and the tail runs on to 58.
			float rCorr = 0.75f;
			float xcorr01 = 10f;
			SharedX05.MakePath(path01, path02, rCorr, xcorr01, 58f);


		}




		public void SetRes(MinutePointerX05Res res)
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

			// To have drawing width = 4.000 --> pen = 4 (100% precision)
			res.forePen.Width = 4f; 
			// The pen is shared by both draws and keeps its last width, so each draw needs its own
			// width set first.
			g.DrawPath(res.forePen, path01);

			// To have drawing width = 3.00 --> pen = 3 (100% precision)
			res.forePen.Width = 3f;   
			g.DrawPath(res.forePen, path02);


		}


	}

}
