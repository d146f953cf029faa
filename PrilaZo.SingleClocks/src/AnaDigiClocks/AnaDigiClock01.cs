/*
 * Concrete analog-digital clock that adds nothing to AnaDigiClock: one constructor creates a clock
 * for a control, and the other passes an existing SingleClock01 to the base constructor so that
 * clock's state is taken over.
 */
#region using

using System;

using System.Drawing.Drawing2D;
using Uni = PrilaZo.Uni;
using Scs = PrilaZo.SingleClocks;
using AnaC = PrilaZo.SingleClocks.AnaClocks;
using SBase = PrilaZo.SingleClocks.BaseClocks;
using System.Windows.Forms;
#endregion using

namespace PrilaZo.SingleClocks.AnaDigiClocks
{
    [Serializable]
    internal class AnaDigiClock01 : AnaDigiClock
    {
        #region variables
        #endregion variables

        #region variables (protected)
        #endregion variables (protected)

        #region variables (private)
        #endregion variables (private)

        #region constructors/destructors
        internal AnaDigiClock01(Control ctrl)
            : base(ctrl)
        { }

        internal AnaDigiClock01(SBase.SingleClock01 sc01A) : base(sc01A) { }
        #endregion constructors/destructors
    } // class 
} // namespace
