/*
 * Defines four circle-based fragments that all follow one pattern. The constructor builds fixed
 * GraphicsPath circles from the base width 72, and DoPaint fills each path with a brush and then
 * strokes it with a pen, both taken from a resource object handed in through SetRes. FragmentX01
 * places a larger circle up-left and a smaller one down-right of the origin, while X02, X03 and
 * X04 each draw a single circle centred on the origin with radii 28.8, 43.2 and 14.4. All
 * coordinates are relative to whatever transform the Graphics carries when DoPaint runs. Each
 * Dispose frees only the paths; brushes and pens stay with the caller who filled the Res object.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    internal class FragmentX01 : Fragment
    {
        /// <summary>
        /// Set by SetRes; DoPaint reads res.br and res.pen, so this must be assigned before the
        /// first paint.
        /// </summary>
        FragmentX01Res res;

        GraphicsPath path;
        GraphicsPath path02;

        //-------------------------------------------------------
        public FragmentX01() : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();
            this.path02 = new GraphicsPath();

            this.DefineFragment01();
            this.DefineFragment02();
        }
        //-------------------------------------------------------
        public void SetRes(FragmentX01Res res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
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
        private void DefineFragment01()
        {
            //小底盘
            float w = 72F;
            float cw = 2 * (w / 3F);
            float aw = w / 2F;

            // The radius is 4/10 of aw: with aw = 36 that is 14.4, so ww = 28.8.
            float rad = 4F * (aw / 10F);

            float ww = 2F * rad;

            // blx = -24 - 7 - 14.4 = -45.4, which puts the circle's centre at (-31, -31);
            // subtracting rad turns the centre into the bounding-box corner that AddEllipse
            // expects.
            float blx = -cw / 2F - 7F - rad;
            float bly = -cw / 2F - 7F - rad;

            // A fresh path needs no Reset or StartFigure here, because AddEllipse begins its own
            // closed figure.
            this.path.AddEllipse(blx, bly, ww, ww);//6
        }
        //-------------------------------------------------------
        private void DefineFragment02()
        {
            //小底盘
            float w = 72F;
            float cw = 2 * (w / 3F);
            float aw = w / 2F;

            // rad = 2.5 * 3.6 = 9, so this circle is 18 units across.
            float rad = 2.5F * (aw / 10F);

            float ww = 2F * rad;

            // blx = 24 + 7 - 9 = 22, which centres the circle at (31, 31), mirroring the first
            // circle through the origin.
            float blx = +cw / 2F + 7F - rad;
            float bly = +cw / 2F + 7F - rad;

            this.path02.AddEllipse(blx, bly, ww, ww);//6
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            // Fills come before outlines, so the strokes are drawn over the fill.
            g.FillPath(res.br, this.path);
            g.FillPath(res.br, this.path02);

            g.DrawPath(res.pen, path);
            g.DrawPath(res.pen, this.path02);
        }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX01Res
    {
        public Brush br;
        public Pen pen;
        //-------------------------------------------------------
        public FragmentX01Res() { }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX02 : Fragment
    {
        /// <summary>
        /// Holds the brush and pen; null until SetRes is called.
        /// </summary>
        FragmentX02Res res;

        GraphicsPath path;

        //-------------------------------------------------------
        public FragmentX02() : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();

            this.DefineFragment01();
        }
        //-------------------------------------------------------
        public void SetRes(FragmentX02Res res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();

            this.path.Dispose();
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineFragment01()
        {
            float w = 72F;
            float aw = w / 2F;

            // rad = 8 * 3.6 = 28.8, giving a circle 57.6 units across.
            float rad = 8F * (aw / 10F);

            float ww = 2F * rad;

            // Offsetting by -rad on both axes centres the circle on the origin.
            float blx = -rad;
            float bly = -rad;

            this.path.AddEllipse(blx, bly, ww, ww);//6
        }
        //-------------------------------------------------------
        private void DefineFragment02()
        {
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            g.FillPath(res.br, this.path);
            g.DrawPath(res.pen, path);
        }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX02Res
    {
        public Brush br;
        public Pen pen;
        //-------------------------------------------------------
        public FragmentX02Res() { }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX03 : Fragment
    {
        FragmentX03Res res;

        GraphicsPath path;

        //-------------------------------------------------------
        public FragmentX03() : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();

            this.DefineFragment01();
        }
        //-------------------------------------------------------
        public void SetRes(FragmentX03Res res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();

            this.path.Dispose();
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineFragment01()
        {
            float w = 72F;
            float aw = w / 2F;

            // rad = 12 * 3.6 = 43.2, the largest circle in this file, 86.4 units across.
            float rad = 12F * (aw / 10F);

            float ww = 2F * rad;

            float blx = -rad;
            float bly = -rad;

            this.path.AddEllipse(blx, bly, ww, ww);//6
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            g.FillPath(res.br, this.path);
            g.DrawPath(res.pen, path);
        }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX03Res
    {
        public Brush br;
        public Pen pen;
        //-------------------------------------------------------
        public FragmentX03Res() { }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX04 : Fragment
    {
        FragmentX04Res res;

        GraphicsPath path;

        //-------------------------------------------------------
        public FragmentX04() : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();

            this.DefineFragment01();
        }
        //-------------------------------------------------------
        public void SetRes(FragmentX04Res res) { this.res = res; }
        protected override void MakeResources(bool dispose) { }

        private void DisposeRes()
        {
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();

            this.path.Dispose();
            this.DisposeRes();
        }
        //-------------------------------------------------------
        private void DefineFragment01()
        {
            float w = 72F;
            float aw = w / 2F;

            // rad = 4 * 3.6 = 14.4, the same radius as FragmentX01's first circle, but centred on
            // the origin.
            float rad = 4F * (aw / 10F);

            float ww = 2F * rad;

            float blx = -rad;
            float bly = -rad;

            this.path.AddEllipse(blx, bly, ww, ww);//6
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            // Same fill-then-stroke order as the other fragments; res must be set before this
            // runs.
            g.FillPath(res.br, this.path);
            g.DrawPath(res.pen, path);
        }
    }
    //-----------------------------------------------------------------------
    internal class FragmentX04Res
    {
        public Brush br;
        public Pen pen;
        //-------------------------------------------------------
        public FragmentX04Res() { }
    }
    //-----------------------------------------------------------------------
}
