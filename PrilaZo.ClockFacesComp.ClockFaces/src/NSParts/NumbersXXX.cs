/*
 * Three more dial-mark variants, all built the same way. Template shapes are defined along the
 * positive x axis from radius 62, then a loop rotates a clone of the base scale matrix 6 degrees
 * per position and paints the hour or minute template there. NumbersX01 strokes single lines and
 * changes the shared pen's width per mark. NumbersX02 adds a longer bar for the quarter hours and
 * uses a small outlined dot for minutes. NumbersX03 paints filled circles of three sizes with a
 * fixed brush and pen. Minute marks appear only when showMinutePoints is set, and each class
 * creates and frees its own pen, and brush where it has one, through MakeResources and DisposeRes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    internal class NumbersX01 : Numbers
    {
        Pen forePen;

        GraphicsPath path01;
        GraphicsPath path02;


        //-------------------------------------------------------
        public NumbersX01()
            : base()
        {
            this.MakeResources(false);


            this.path01 = new GraphicsPath();
            this.path02 = new GraphicsPath();

            this.DefineNumbers01();
            this.DefineNumbers02();
        }
        //-------------------------------------------------------
        protected override void MakeResources(bool dispose)
        {
            if (dispose) this.DisposeRes();

            // Width 1.16 is only a starting value here; DoPaint sets the width before every
            // stroke.
            this.forePen = new Pen(foreColor, 1.16F);
        }
        private void DisposeRes()
        {
            this.forePen.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();

            this.path01.Dispose();
            this.path02.Dispose();
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineNumbers01()
        {
            float w = 10F;
            float x = 62F;
            float y0 = 0F;

            // One line from radius 62 to 72 on the x axis; its thickness comes from the pen width
            // at draw time.
            this.path01.AddLine(new PointF(x, y0), new PointF(x + w, y0));
        }
        //-------------------------------------------------------
        private void DefineNumbers02()
        {
            //小点
            float w = 1.6666666F;
            // The minute mark starts 4 units further out than the hour mark, at 66, and runs 1.67
            // units to about 67.67, so it lies within the radius span of the hour tick.
            float x = 62F + 4F;
            float y0 = 0F;

            this.path02.AddLine(new PointF(x, y0), new PointF(x + w, y0));
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
        {
            // This value is replaced before any stroke, because pass i = 0 is an hour mark and
            // sets 3.48.
            this.forePen.Width = 3F;

            Matrix m = anaScaler.BaseScaleMatrix.Clone();
            m.Rotate(-90F);

            for (int i = 0; i < 720; i += 12)
            {
                g.ResetTransform();
                g.Transform = m;

                // Every fifth pass (i = 0, 60, ...) is an hour position. Because one pen serves
                // both shapes, each branch sets its own width just before drawing instead of
                // relying on what the previous pass left.
                if ((i % 5) == 0)
                {
                    //Large Numbers
                    this.forePen.Width = 3.48F;
                    g.DrawPath(this.forePen, this.path01);
                }
                else
                {
                    //Small Numbers
                    if (this.showMinutePoints)
                    {
                        this.forePen.Width = 1.16F;
                        g.DrawPath(this.forePen, this.path02);
                    }
                }

                m.Rotate(6);
            }


            g.ResetTransform();
            m.Dispose();
        }
    }
    //-----------------------------------------------------------------------
    internal class NumbersX02 : Numbers
    {
        Pen forePen;

        GraphicsPath path01;
        GraphicsPath path02;
        GraphicsPath path03;


        //-------------------------------------------------------
        public NumbersX02() : base()
        {
            this.MakeResources(false);


            this.path01 = new GraphicsPath();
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

            this.path01.Dispose();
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

            // Medium hour bar, from 62 to about 68.67 on the axis.
            this.path01.AddLine(new PointF(x, y0), new PointF(x + w, y0));
        }
        //-------------------------------------------------------
        private void DefineLargeNumbers02()
        {
            //大点
            float w = 10F;
            float x = 62F;
            float y0 = 0F;

            // Long bar for the quarter hours, from 62 to 72.
            this.path03.AddLine(new PointF(x, y0), new PointF(x + w, y0));
        }
        //-------------------------------------------------------
        private void DefineSmallNumbers()
        {
            //小点
            float r = 0.58F;
            float aw_s = 2F * r;
            // A dot of radius 0.58 centred at (64.5, 0); the box corner is the centre minus r on
            // both axes.
            float aw_x = 64.5F - r;
            float aw_y = 0F - r;

            this.path02.AddEllipse(aw_x, aw_y, aw_s, aw_s);
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
        {
            Matrix m = anaScaler.BaseScaleMatrix.Clone();
            m.Rotate(-90F);

            for (int i = 0; i < 720; i += 12)
            {
                g.ResetTransform();
                g.Transform = m;

                // i % 180 == 0 picks i = 0, 180, 360 and 540, which are 12, 3, 6 and 9 o'clock,
                // for the long bar; the other hour positions get the medium bar. Both are stroked
                // 3.48 wide.
                if ((i % 5) == 0)
                {
                    //Large Numbers
                    if ((i % 180) == 0)
                    {
                        this.forePen.Width = 3.48F;
                        g.DrawPath(this.forePen, this.path03);
                    }
                    else
                    {
                        this.forePen.Width = 3.48F;
                        g.DrawPath(this.forePen, this.path01);
                    }
                }
                else
                {
                    //Small Numbers
                    if (this.showMinutePoints)
                    {
                        this.forePen.Width = 1.16F;
                        // The dot is only stroked, not filled. A 1.16-wide pen straddling a 0.58
                        // radius reaches in to the centre and 0.58 beyond the edge, so it covers
                        // the whole dot.
                        g.DrawPath(this.forePen, this.path02);
                    }
                }

                m.Rotate(6);
            }

            g.ResetTransform();
            m.Dispose();
        }
    }
    //-----------------------------------------------------------------------
    internal class NumbersX03 : Numbers
    {
        Brush br;
        Pen pen;

        GraphicsPath path01;
        GraphicsPath path02;
        GraphicsPath path03;


        //-------------------------------------------------------
        public NumbersX03()
            : base()
        {
            this.MakeResources(false);


            this.path01 = new GraphicsPath();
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

            // Brush and pen share foreColor; the pen width stays 1.16 because DoPaint never
            // changes it.
            this.br = new SolidBrush(foreColor);
            this.pen = new Pen(foreColor, 1.16F);
        }
        private void DisposeRes()
        {
            this.br.Dispose();
            this.pen.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();

            this.path01.Dispose();
            this.path02.Dispose();
            this.path03.Dispose();
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineLargeNumbers01()
        {
            //中点
            float r = 2.32F;
            float aw_s = 2F * r;
            // All three circles are centred at (64.5, 0) and differ only in radius: 2.32 for the
            // medium mark, 3.48 for the quarter hours and 0.58 for minutes.
            float aw_x = 64.5F - r;
            float aw_y = 0F - r;

            this.path01.AddEllipse(aw_x, aw_y, aw_s, aw_s);
        }
        //-------------------------------------------------------
        private void DefineLargeNumbers02()
        {
            //大点
            float r = 3.48F;
            float aw_s = 2F * r;
            float aw_x = 64.5F - r;
            float aw_y = 0F - r;

            this.path03.AddEllipse(aw_x, aw_y, aw_s, aw_s);
        }
        //-------------------------------------------------------
        private void DefineSmallNumbers()
        {
            //小点
            float r = 0.58F;
            float aw_s = 2F * r;
            float aw_x = 64.5F - r;
            float aw_y = 0F - r;

            this.path02.AddEllipse(aw_x, aw_y, aw_s, aw_s);
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
        {
            Matrix m = anaScaler.BaseScaleMatrix.Clone();
            m.Rotate(-90F);

            for (int i = 0; i < 720; i += 12)
            {
                g.ResetTransform();
                g.Transform = m;

                if ((i % 5) == 0)
                {
                    //Large Numbers
                    if ((i % 180) == 0)
                    {
                        // Fill, then outline. The 1.16 pen straddles the edge and adds 0.58 to
                        // each radius, so the quarter-hour dot shows with a radius of about 4.06
                        // and the minute dot with about 1.16.
                        g.FillPath(this.br, this.path03);
                        g.DrawPath(this.pen, this.path03);
                    }
                    else
                    {
                        g.FillPath(this.br, this.path01);
                        g.DrawPath(this.pen, this.path01);
                    }
                }
                else
                {
                    //Small Numbers
                    if (this.showMinutePoints)
                    {
                        g.FillPath(this.br, this.path02);
                        g.DrawPath(this.pen, this.path02);
                    }
                }

                // Six degrees per pass; 60 passes complete the circle.
                m.Rotate(6);
            }

            // Restores an identity transform and frees the clone, leaving anaScaler's matrix
            // untouched.
            g.ResetTransform();
            m.Dispose();
        }
    }
    //-----------------------------------------------------------------------
}
