/*
 * Draws the 60 tick marks of a clock dial. One template mark for hours and one for minutes are
 * defined along the positive x axis starting at radius 62. DoPaint then rotates the Graphics
 * transform 6 degrees at a time and strokes the matching template at each position. Hour ticks are
 * a 10-unit bar made of five stacked lines; minute ticks are a single short line, drawn only when
 * showMinutePoints is set. The pen is created from foreColor in MakeResources and freed in
 * DisposeRes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    internal class Numbers00A : Numbers
    {
        Pen forePen;

        GraphicsPath path;
        GraphicsPath path02;


        //-------------------------------------------------------
        public Numbers00A() : base()
        {
            this.MakeResources(false);


            this.path = new GraphicsPath();
            this.path02 = new GraphicsPath();

            this.DefineLargeNumbers();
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
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineLargeNumbers()
        {
            //大点
            float w = 10F;
            float x = 62F;
            float y0 = 0F;
            float y1 = -1F;
            float yn1 = -2F;
            float yp1 = +1F;
            float yp2 = +2F;

            this.path.StartFigure();
            // Five parallel lines at y = -2 through +2, each its own figure, make the hour tick
            // about 5 units thick when stroked with a 1-unit pen.
            this.path.AddLine(new PointF(x, yn1), new PointF(x + w, yn1));
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, y1), new PointF(x + w, y1));
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, y0), new PointF(x + w, y0));
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, yp1), new PointF(x + w, yp1));
            this.path.StartFigure();
            this.path.AddLine(new PointF(x, yp2), new PointF(x + w, yp2));
        }
        //-------------------------------------------------------
        private void DefineSmallNumbers()
        {
            //小点
            float w = 3.3333333F;
            float x = 62F;
            float y0 = 0F;

            this.path02.AddLine(new PointF(x, y0), new PointF(x + w, y0));
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
        {
            this.forePen.Width = 1F;

            Matrix m = anaScaler.BaseScaleMatrix.Clone();
            // Rotating by -90 degrees points the templates' x axis at 12 o'clock, so tick 0 lands
            // at the top.
            m.Rotate(-90F);

            // i runs 0, 12, ... 708, which is 60 passes, and i / 12 is the tick index. Because 12
            // and 5 share no factor, i % 5 == 0 exactly when the index is a multiple of 5; for
            // example, i = 60 is index 5, the 1 o'clock mark.
            for (int i = 0; i < 720; i += 12)
            {
                g.ResetTransform();
                g.Transform = m;

                if ((i % 5) == 0)
                {
                    //Large Numbers
                    g.DrawPath(this.forePen, this.path);
                }
                else
                {
                    //Small Numbers
                    if (this.showMinutePoints) g.DrawPath(this.forePen, this.path02);
                }

                // Six degrees per pass adds up to a full 360 degrees over the 60 passes.
                m.Rotate(6);
            }


            // Resetting leaves an identity transform for whatever paints next; m is a clone, so
            // disposing it leaves BaseScaleMatrix untouched.
            g.ResetTransform();
            m.Dispose();
        }
    }
    //-----------------------------------------------------------------------
}
