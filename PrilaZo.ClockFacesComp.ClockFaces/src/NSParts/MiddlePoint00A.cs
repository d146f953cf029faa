/*
 * Provides three centre dots painted at AnaScaler.c_middlePoint. Each is built once in its
 * constructor as a GraphicsPath and filled in DoPaint with brushes handed in through SetRes.
 * MiddlePoint00A and MiddlePointX01 are the same single 12-unit disc filled with one brush.
 * MiddlePoint00B holds two concentric figures in one path, a 12-unit disc and an 8-unit disc, and
 * fills them with two different brushes, which gives a ring with a differently coloured centre.
 * None of these classes disposes the brushes; Dispose releases only the path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    class MiddlePoint00A : MiddlePoint
    {
        MiddlePoint00ARes res;

        GraphicsPath path;

        //-------------------------------------------------------
        public MiddlePoint00A()
            : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();
            {
                // Subtracting half of the 12-unit size turns the centre point into the
                // bounding-box corner, so the disc is centred on c_middlePoint.
                float x = AnaScaler.c_middlePoint.X - 6F;
                float y = AnaScaler.c_middlePoint.Y - 6F;
                this.path.AddEllipse(new RectangleF(x, y, 12F, 12F));
            }
        }
        //-------------------------------------------------------
        public void SetRes(MiddlePoint00ARes res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();
            this.path.Dispose();
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            g.FillPath(this.res.br, this.path);
        }
    }
    //-----------------------------------------------------------------------
    class MiddlePoint00ARes
    {
        public Brush br;
        //-------------------------------------------------------
        public MiddlePoint00ARes() { }
    }
    //-----------------------------------------------------------------------
    class MiddlePoint00B : MiddlePoint
    {
        MiddlePoint00BRes res;

        GraphicsPath path;

        //-------------------------------------------------------
        public MiddlePoint00B()
            : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();

            float x1 = AnaScaler.c_middlePoint.X - 6F;
            float y1 = AnaScaler.c_middlePoint.Y - 6F;

            // The inner disc is 8 units across, so its corner sits 4 units up and left of the
            // centre, leaving a 2-unit band of the outer disc visible around it.
            float x2 = AnaScaler.c_middlePoint.X - 4F;
            float y2 = AnaScaler.c_middlePoint.Y - 4F;

            // Each StartFigure makes its ellipse a separate figure, which DoPaint relies on to
            // take the two discs out one at a time.
            path.StartFigure();
            path.AddEllipse(new RectangleF(x1, y1, 12F, 12F));

            path.StartFigure();
            path.AddEllipse(new RectangleF(x2, y2, 8F, 8F));
        }
        //-------------------------------------------------------
        public void SetRes(MiddlePoint00BRes res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();
            this.path.Dispose();
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            // The iterator walks the path's figures in the order they were added: first the
            // 12-unit disc, then the 8-unit disc.
            GraphicsPath tmp = new GraphicsPath();
            GraphicsPathIterator gpi = new GraphicsPathIterator(this.path);
            bool isClosed;

            // NextSubpath loads the outer disc into tmp, which is then filled with br01.
            gpi.NextSubpath(tmp, out isClosed);
            g.FillPath(this.res.br01, tmp);

            // The second call loads the inner disc into the same tmp. Filling it after the outer
            // disc paints br02 over the middle; reversing the order would hide the inner disc
            // under the outer one.
            gpi.NextSubpath(tmp, out isClosed);
            g.FillPath(this.res.br02, tmp);
        }
    }
    //-----------------------------------------------------------------------
    class MiddlePoint00BRes
    {
        /// <summary>
        /// Brush for the outer 12-unit disc.
        /// </summary>
        public Brush br01;
        /// <summary>
        /// Brush for the inner 8-unit disc, painted over br01.
        /// </summary>
        public Brush br02;
        //-------------------------------------------------------
        public MiddlePoint00BRes() { }
    }
    //-----------------------------------------------------------------------
    class MiddlePointX01 : MiddlePoint
    {
        MiddlePointX01Res res;

        GraphicsPath path;

        //-------------------------------------------------------
        public MiddlePointX01()
            : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();
            {
                float x = AnaScaler.c_middlePoint.X - 6F;
                float y = AnaScaler.c_middlePoint.Y - 6F;
                this.path.AddEllipse(new RectangleF(x, y, 12F, 12F));
            }
        }
        //-------------------------------------------------------
        public void SetRes(MiddlePointX01Res res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();
            this.path.Dispose();
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            // res must be set through SetRes before painting; otherwise this reads a null
            // reference and throws.
            g.FillPath(this.res.br, this.path);
        }
    }
    //-----------------------------------------------------------------------
    class MiddlePointX01Res
    {
        public Brush br;
        //-------------------------------------------------------
        public MiddlePointX01Res() { }
    }
    //-----------------------------------------------------------------------
}
