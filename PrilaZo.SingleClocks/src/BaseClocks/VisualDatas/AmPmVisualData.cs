/*
 * Text visual data for the am/pm label. It adds only a Draw method to TextVisualData2 and forwards
 * its constructors, SetData, Reset and serialization to the base. It relies on Init having set up
 * the format and fitted the font before Draw is called.
 */
#region using
using System;
using System.Runtime.Serialization;

using System.Drawing;
using System.Windows.Forms;

using Uni = PrilaZo.Uni;
using Vd = PrilaZo.Design01.VisualDatas;
using Uni02 = PrilaZo.Uni02;

using InterfVd = PrilaZo.InterfVd;
#endregion using

namespace PrilaZo.SingleClocks.BaseClocks.VisualDatas 
{
    [Serializable]
    internal class AmPmVisualData : TextVisualData2
    {
        #region variables
        #endregion variables

        #region variables (protected)
        #endregion variables (protected)

        #region constructors/destructors
        internal AmPmVisualData(Control ctrl)
            : base(ctrl) 
        {
        }

        internal AmPmVisualData(Control ctrl, Vd.TextVisualData tv)
            : base(ctrl, tv) 
        {
        }

        internal void SetData(Vd.TextVisualData tv)
        {
            base.SetData(tv);
        }
        /// <summary>
        /// The cast throws InvalidCastException for visual data of another kind; null passes
        /// through to the typed overload.
        /// </summary>
        public override void SetData(InterfVd.IVisualData vd)
        {
            SetData((Vd.TextVisualData)vd);
        }

        public override void Reset()
        {
            base.Reset();
        }
        #endregion constructors/destructors

        #region methods
        /// <summary>
        /// Draws using the inherited font, brush and format, which centre the text both ways
        /// without wrapping.
        /// </summary>
        internal void Draw(Graphics g, string textAmPm)
        {
            
            // Draws into bounds, not BoundsDrawing; SetFont fitted the font size to bounds.
            g.DrawString(textAmPm, font, foreBrush, bounds, strFormat);
        }
        #endregion methods

        #region Serializer
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Serialization constructor; the base restores the data but not the control.
        /// </summary>
        protected AmPmVisualData(SerializationInfo info, StreamingContext context)
            : base(info, context) 
        {
        }
        #endregion Serializer
    } // class 

}
