/*
 * Four pointer sets, each of which assembles an hour pointer, a minute pointer and a centre dot
 * and creates one pen and one brush from foreColor for them. The constructor first creates the
 * parts and passes on foreColor, then calls MakeResources, which builds the pen and brush, wraps
 * them in the parts' resource objects and hands them over through SetRes. The set owns these
 * drawing objects: the parts only hold references, and Dispose frees them after base.Dispose.
 * CMainPointerX02 uses one UniPointerX02 type for both hands, X03 and X04 use separate hour and
 * minute types, and X05 gives its hands the pen instead of the brush.
 */
using System.Drawing;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
    //-----------------------------------------------------------------------
    class CMainPointerX02 : CMainPointers
    {
        Pen forePen;
        Brush br;

        //-------------------------------------------------------
        public CMainPointerX02() : base()
        {
            // The parts must exist before MakeResources runs, because it casts these fields and
            // calls SetRes on them; calling it earlier would dereference null.
            this.hourPointer = new UniPointerX02(UniPointerTypes.hour);
            this.hourPointer.ForeColor = this.foreColor;

            this.minutePointer = new UniPointerX02(UniPointerTypes.minute);
            this.minutePointer.ForeColor = this.foreColor;

            this.middlePoint = new MiddlePointX01();
            this.middlePoint.ForeColor = this.foreColor;

            this.MakeResources(false);

        }
        //-------------------------------------------------------
        protected override void MakeResources(bool dispose)
        {
            // When called again with dispose set, the old pen and brush are freed before new ones
            // replace them. The new resource objects are then pushed to every part, so no part
            // keeps a reference to a freed brush.
            if (dispose) this.DisposeRes();

            this.forePen = new Pen(this.foreColor, 1F);
            this.br = new SolidBrush(this.foreColor);

            // One resource object is shared by both hands, so both are filled with the same brush.
            UniPointerX02Res ResPH = new UniPointerX02Res();
            ResPH.br = this.br;

            // The centre dot gets its own resource object around the same brush. The casts that
            // follow depend on the types created in the constructor; if other pointer types were
            // assigned to these base fields, the casts would throw InvalidCastException.
            MiddlePointX01Res ResMp = new MiddlePointX01Res();
            ResMp.br = this.br;

            ((UniPointerX02)this.hourPointer).SetRes(ResPH);
            ((UniPointerX02)this.minutePointer).SetRes(ResPH);
            ((MiddlePointX01)this.middlePoint).SetRes(ResMp);
        }
        private void DisposeRes()
        {
            this.forePen.Dispose();
            this.br.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            // The base is disposed first, then the pen and brush; the parts still reference them,
            // so nothing should paint after this.
            base.Dispose();
            this.DisposeRes();
        }
    }
    //-----------------------------------------------------------------------
    class CMainPointerX03 : CMainPointers
    {
        Pen forePen;
        Brush br;

        //-------------------------------------------------------
        public CMainPointerX03() : base()
        {
            this.hourPointer = new HourPointerX03();
            this.hourPointer.ForeColor = this.foreColor;

            this.minutePointer = new MinutePointerX03();
            this.minutePointer.ForeColor = this.foreColor;

            this.middlePoint = new MiddlePointX01();
            this.middlePoint.ForeColor = this.foreColor;

            this.MakeResources(false);
        }
        //-------------------------------------------------------
        protected override void MakeResources(bool dispose)
        {
            if (dispose) this.DisposeRes();

            this.forePen = new Pen(this.foreColor, 1F);
            this.br = new SolidBrush(this.foreColor);

            // The hour and minute pointers get separate resource objects that hold the same brush
            // instance.
            HourPointerX03Res pnResHour = new HourPointerX03Res();
            pnResHour.br = br;

            MinutePointerX03Res pnResMinute = new MinutePointerX03Res();
            pnResMinute.br = br;

            MiddlePointX01Res ResMp = new MiddlePointX01Res();
            ResMp.br = this.br;

            ((HourPointerX03)this.hourPointer).SetRes(pnResHour);
            ((MinutePointerX03)this.minutePointer).SetRes(pnResMinute);
            ((MiddlePointX01)this.middlePoint).SetRes(ResMp);
        }
        private void DisposeRes()
        {
            this.forePen.Dispose();
            this.br.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();
            this.DisposeRes();
        }
    }
    //-----------------------------------------------------------------------
    class CMainPointerX04 : CMainPointers
    {
        Pen forePen;
        Brush br;

        //-------------------------------------------------------
        public CMainPointerX04() : base()
        {
            this.hourPointer = new HourPointerX04();
            this.hourPointer.ForeColor = this.foreColor;

            this.minutePointer = new MinutePointerX04();
            this.minutePointer.ForeColor = this.foreColor;

            this.middlePoint = new MiddlePointX01();
            this.middlePoint.ForeColor = this.foreColor;

            this.MakeResources(false);

        }
        //-------------------------------------------------------
        protected override void MakeResources(bool dispose)
        {
            // Same rebuild sequence as the other sets: free the old objects, create new ones, then
            // hand them to each part again.
            if (dispose) this.DisposeRes();

            this.forePen = new Pen(this.foreColor, 1F);
            this.br = new SolidBrush(this.foreColor);

            HourPointerX04Res pnResHour = new HourPointerX04Res();
            pnResHour.br = this.br;

            MinutePointerX04Res pnResMinute = new MinutePointerX04Res();
            pnResMinute.br = this.br;

            MiddlePointX01Res ResMp = new MiddlePointX01Res();
            ResMp.br = this.br;

            ((HourPointerX04)this.hourPointer).SetRes(pnResHour);
            ((MinutePointerX04)this.minutePointer).SetRes(pnResMinute);
            ((MiddlePointX01)this.middlePoint).SetRes(ResMp);
        }
        private void DisposeRes()
        {
            this.forePen.Dispose();
            this.br.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            base.Dispose();
            this.DisposeRes();
        }
    }
    //-----------------------------------------------------------------------
    class CMainPointerX05 : CMainPointers
    {
        Pen forePen;
        Brush br;

        //-------------------------------------------------------
        public CMainPointerX05() : base()
        {
            this.hourPointer = new HourPointerX05();
            this.hourPointer.ForeColor = this.foreColor;

            this.minutePointer = new MinutePointerX05();
            this.minutePointer.ForeColor = this.foreColor;

            this.middlePoint = new MiddlePointX01();
            this.middlePoint.ForeColor = this.foreColor;

            this.MakeResources(false);

        }
        //-------------------------------------------------------
        protected override void MakeResources(bool dispose)
        {
            if (dispose) this.DisposeRes();

            this.forePen = new Pen(this.foreColor, 1F);
            this.br = new SolidBrush(this.foreColor);

            // Unlike the other sets, both hands receive the pen rather than the brush; only the
            // centre dot is filled with br.
            HourPointerX05Res pnResHour = new HourPointerX05Res();
            pnResHour.forePen = this.forePen;

            MinutePointerX05Res pnResMinute = new MinutePointerX05Res();
            pnResMinute.forePen = this.forePen;

            MiddlePointX01Res ResMp = new MiddlePointX01Res();
            ResMp.br = this.br;

            ((HourPointerX05)this.hourPointer).SetRes(pnResHour);
            ((MinutePointerX05)this.minutePointer).SetRes(pnResMinute);
            ((MiddlePointX01)this.middlePoint).SetRes(ResMp);
        }
        private void DisposeRes()
        {
            this.forePen.Dispose();
            this.br.Dispose();
        }
        //-------------------------------------------------------
        internal override void Dispose()
        {
            // Frees the pen that both hands draw with and the brush of the centre dot, after the
            // base has been disposed.
            base.Dispose();
            this.DisposeRes();
        }
    }
    //-----------------------------------------------------------------------
}
