/*
 * Builds two filled ellipses, a tall one up and to the left of the origin and a flat one down and
 * to the right, and fills them with a brush supplied from outside through SetRes. It draws no
 * outline, so its resource class holds only a brush. The paths are built once in the constructor
 * and released in Dispose; the brush stays with the owner of the Fragment00BRes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    internal class Fragment00B : Fragment
    {
        Fragment00BRes res;

        GraphicsPath path;
        GraphicsPath path02;

        //-------------------------------------------------------
        public Fragment00B()
            : base()
        {
            this.MakeResources(false);

            this.path = new GraphicsPath();
            this.path02 = new GraphicsPath();

            this.DefineFragment01();
            this.DefineFragment02();
        }
        //-------------------------------------------------------
        public void SetRes(Fragment00BRes res) { this.res = res; }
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
        }
        //-------------------------------------------------------
        private void DefineFragment01()
        {
            //外圈
            float w = 72F;
            float cw = 2 * (w / 3F);
            float aw = w / 2F;

            float aw_s = aw / 2F;
            float ah_s = 4F * (aw / 3F);

            // w = 72 gives cw = 48, aw = 36, aw_s = 18 and ah_s = 48, so the box starts at (-28,
            // -43) and the ellipse is centred at (-19, -19), 18 wide and 48 tall.
            float ax_s = -cw / 2F + 5F - aw_s / 2F;
            float ay_s = -cw / 2F + 5F - ah_s / 2F;

            this.path.Reset();
            this.path.StartFigure();
            this.path.AddEllipse(ax_s, ay_s, aw_s, ah_s);//6
        }
        //-------------------------------------------------------
        private void DefineFragment02()
        {
            //中心
            float w = 72F;
            float cw = 2 * (w / 3F);
            float aw = w / 2F;

            float aw_s = aw;
            float ah_s = aw / 4F;

            // aw_s = 36 and ah_s = 9 put the box corner at (6, 19.5), which centres the ellipse
            // exactly on (24, 24), the point +cw/2 on both axes.
            float ax_s = +cw / 2F - aw_s / 2F;
            float ay_s = +cw / 2F - ah_s / 2F;

            this.path02.Reset();
            this.path02.StartFigure();
            this.path02.AddEllipse(ax_s, ay_s, aw_s, ah_s);//6
        }
        //-------------------------------------------------------
        internal override void DoPaint(Graphics g)
        {
            // res must be set first; if res is still null, this line throws
            // NullReferenceException.
            g.FillPath(res.br, path);
            g.FillPath(res.br, this.path02);
        }
    }
    //-----------------------------------------------------------------------
    internal class Fragment00BRes
    {
        public Brush br;
        //-------------------------------------------------------
        public Fragment00BRes() { }
    }
    //-----------------------------------------------------------------------
}
