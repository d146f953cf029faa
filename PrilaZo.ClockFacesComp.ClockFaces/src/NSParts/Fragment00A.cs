/*
 * Builds two small filled and outlined circles at fixed positions, one up and to the left of the
 * origin and one down and to the right. The constructor creates both GraphicsPath objects and
 * fills them through the two Define methods, so the shapes stay fixed for the life of the object.
 * SetRes must be called before DoPaint, because res starts null and DoPaint reads its brush and
 * pen. Dispose frees only the paths; the brush and pen belong to whoever filled the
 * Fragment00ARes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    internal class Fragment00A : Fragment
    {
        /// <summary>
        /// Holds the brush and pen used by DoPaint; stays null until SetRes is called.
        /// </summary>
        Fragment00ARes res;

        GraphicsPath path;
        GraphicsPath path02;

        //-------------------------------------------------------
        public Fragment00A()
            : base()
        {
            // MakeResources is empty here, because the brush and pen arrive later through SetRes.
            this.MakeResources(false);

            this.path = new GraphicsPath();
            this.path02 = new GraphicsPath();

            this.DefineFragment01();
            this.DefineFragment02();
        }
        //-------------------------------------------------------
        public void SetRes(Fragment00ARes res) { this.res = res; }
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

            float aw_s = 4F * (aw / 10F);
            float ah_s = 4F * (aw / 10F);

            // With w = 72: cw = 48, aw = 36 and aw_s = 14.4, so ax_s = -24 - 13 - 7.2 = -44.2 and
            // the 14.4-unit circle is centred at (-37, -37).
            float ax_s = -cw / 2F - 13F - aw_s / 2F;
            float ay_s = -cw / 2F - 13F - ah_s / 2F;

            this.path.Reset();
            this.path.StartFigure();
            this.path.AddEllipse(ax_s, ay_s, aw_s, ah_s);//6
        }
        //-------------------------------------------------------
        private void DefineFragment02()
        {
            //小底盘
            float w = 72F;
            float cw = 2 * (w / 3F);
            float aw = w / 2F;

            float aw_s = aw / 4F;
            float ah_s = aw / 4F;

            // aw_s = 9, so ax_s = 24 + 10 - 4.5 = 29.5, which gives a 9-unit circle centred at
            // (34, 34).
            float ax_s = +cw / 2F + 10F - aw_s / 2F;
            float ay_s = +cw / 2F + 10F - ah_s / 2F;

            this.path02.Reset();
            this.path02.StartFigure();
            this.path02.AddEllipse(ax_s, ay_s, aw_s, ah_s);//6
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            // Both fills come before both outlines, so the pen strokes sit on top of the filled
            // areas.
            g.FillPath(res.br, path);
            g.FillPath(res.br, this.path02);

            g.DrawPath(res.pen, path);
            g.DrawPath(res.pen, this.path02);
        }
    }
    //-----------------------------------------------------------------------
    internal class Fragment00ARes
    {
        public Brush br;
        public Pen pen;
        //-------------------------------------------------------
        public Fragment00ARes() { }
    }
    //-----------------------------------------------------------------------
}
