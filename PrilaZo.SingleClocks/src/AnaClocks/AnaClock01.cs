/*
 * Concrete analog clock that adds nothing to AnaClock: one constructor builds a new clock on a
 * control, and the other hands an existing SingleClock01 to the base so its state carries over.
 */
#region using

using System;

using System.Drawing.Drawing2D;
using Uni = PrilaZo.Uni;
using Scs = PrilaZo.SingleClocks;
using SBase = PrilaZo.SingleClocks.BaseClocks;
using System.Windows.Forms;
#endregion using

namespace PrilaZo.SingleClocks.AnaClocks
{
    [Serializable]
    internal class AnaClock01 : AnaClock
    {
        #region variables
        #endregion variables

        #region variables (protected)
        #endregion variables (protected)

        #region variables (private)
        #endregion variables (private)

        #region constructors/destructors
        internal AnaClock01(Control ctrl):base(ctrl){}

        internal AnaClock01(SBase.SingleClock01 sc01A) : base(sc01A) { }
        #endregion constructors/destructors
    } // class 
} // namespace
