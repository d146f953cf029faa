/*
 * Draws the 60 dial marks in three sizes: a 10-unit bar at 12, 3, 6 and 9 o'clock, a 6.67-unit bar
 * at the other hour positions, and a 1-unit dot at each minute position when showMinutePoints is
 * set. The three shapes are built once along the x axis from radius 62, and DoPaint rotates a copy
 * of the base scale matrix 6 degrees per position to place them. The field names do not follow
 * size: path is the medium bar, path03 the long bar and path02 the dot.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    internal class Numbers00B : Numbers
    {
        Pen forePen;

        GraphicsPath path;
        GraphicsPath path02;
        GraphicsPath path03;


        //-------------------------------------------------------
        public Numbers00B() : base()
        {
            this.MakeResources(false);


            this.path = new GraphicsPath();
            this.path02 = new GraphicsPath();
            this.path03 = new GraphicsPath();

            this.DefineLargeNumbers01();
            this.DefineLargeNumbers02();
            this.DefineSmallNumbers();
        }
        //-------------------------------------------------------
        protected override void MakeResources(bool dispose)
        {
            if (dispose) this.DisposeRes();

            this.forePen = new Pen(foreColor, 1F);
        }
        private void DisposeRes()
        {
            this.forePen.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();

            this.path.Dispose();
            this.path02.Dispose();
            this.path03.Dispose();
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineLargeNumbers01()
        {
            //中点
            float w = 6.6666665F;
            float x = 62F;
            float y0 = 0F;
            float y1 = -1F;
            float yp1 = +1F;

            // Three one-unit lines at y = -1, 0 and +1 make the medium bar about 3 units thick
            // with a 1-unit pen.
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, y1), new PointF(x + w, y1));
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, y0), new PointF(x + w, y0));
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, yp1), new PointF(x + w, yp1));
        }
        //-------------------------------------------------------
        private void DefineLargeNumbers02()
        {
            //大点
            float w = 10F;
            float x = 62F;
            float y0 = 0F;
            float y1 = -1F;
            float yp1 = +1F;

            path03.StartFigure();
            this.path03.AddLine(new PointF(x, y1), new PointF(x + w, y1));
            this.path03.StartFigure();
            this.path03.AddLine(new PointF(x, y0), new PointF(x + w, y0));
            this.path03.StartFigure();
            this.path03.AddLine(new PointF(x, yp1), new PointF(x + w, yp1));
        }
        //-------------------------------------------------------
        private void DefineSmallNumbers()
        {
            //小点
            float aw_s = 64F;
            float ay_s = -0.5F;

            // A 1 x 1 circle whose box starts at (64, -0.5), so it is centred at (64.5, 0) on the
            // tick axis.
            this.path02.AddEllipse(aw_s, ay_s, 1F, 1F);
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
        {
            this.forePen.Width = 1F;

            Matrix m = anaScaler.BaseScaleMatrix.Clone();
            // The -90 degree start puts pass 0 at 12 o'clock; each later pass turns the clone 6
            // degrees further.
            m.Rotate(-90F);

            for (int i = 0; i < 720; i += 12)
            {
                g.ResetTransform();
                g.Transform = m;

                // Every fifth pass (i a multiple of 60) is an hour position. Within those, i % 180
                // == 0 holds for i = 0, 180, 360 and 540, which are tick indexes 0, 15, 30 and 45,
                // or 12, 3, 6 and 9 o'clock; those get the long bar and the rest get the medium
                // one.
                if ((i % 5) == 0)
                {
                    //Large Numbers
                    if ((i % 180) == 0) g.DrawPath(this.forePen, this.path03);
                    else g.DrawPath(this.forePen, this.path);
                }
                else
                {
                    //Small Numbers
                    if (this.showMinutePoints) g.DrawPath(this.forePen, this.path02);
                }

                m.Rotate(6);
            }

            // Leaves an identity transform for later painters and frees the cloned matrix, so
            // anaScaler's own matrix is untouched.
            g.ResetTransform();
            m.Dispose();
        }
    }
    //-----------------------------------------------------------------------
}
