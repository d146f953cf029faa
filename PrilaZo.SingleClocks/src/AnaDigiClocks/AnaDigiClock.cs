/*
 * Extends the analog clock with a digital time readout. On each tick it invalidates the analog
 * regions plus the readout bounds. On paint the analog clock first draws the face, hands, am/pm,
 * date and city. This class then builds the time text from hours, minutes, optional seconds and an
 * am/pm suffix, and draws it into the readout area.
 */
#region using

using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using Uni = PrilaZo.Uni;
using Scs = PrilaZo.SingleClocks;
using AnaC = PrilaZo.SingleClocks.AnaClocks;
using SBase = PrilaZo.SingleClocks.BaseClocks;
using System.Windows.Forms;
#endregion using

namespace PrilaZo.SingleClocks.AnaDigiClocks
{
    /// <summary>
    /// Analog clock that adds a digital time readout.
    /// </summary>
    [Serializable]
    internal class AnaDigiClock : AnaC.AnaClock
    {
        #region variables
        #endregion variables

        #region variables (protected)
        #endregion variables (protected)

        #region variables (private)
        #endregion variables (private)

        #region constructors/destructors
        internal AnaDigiClock(Control ctrl)
            : base(ctrl) 
        {
            // Runs after the AnaClock constructor, so it replaces the Analog type set there.
            clockType = Uni.ClockType.AnalogDigital;
        }

        /// <summary>
        /// Takes over another clock's state, then marks the copy as AnalogDigital.
        /// </summary>
        internal AnaDigiClock(SBase.SingleClock01 sc01A) : base(sc01A) 
        {
            clockType = Uni.ClockType.AnalogDigital;
        }
        #endregion constructors/destructors


        #region methods

        /// <summary>
        /// Adds the digital readout area to the regions the analog clock invalidates.
        /// </summary>
        internal override void InvalidateTime(object thisObj)
        {
            base.InvalidateTime(thisObj);

            // The same noUpdate flag that stops the base invalidation also stops the readout
            // invalidation.
            if (noUpdate == false)
                ctrl.Invalidate(new Region(digiVisualData.BoundsDrawing));
            
        }

        #endregion methods


        #region properties
        #endregion properties

        #region events
        #endregion events

        #region eventhandler
        #endregion eventhandler

        #region eventconsumation
        #endregion eventconsumation

        #region overrides
        internal override void DoPaint(Graphics g, Size clientSize, Point location, int width, int height)
        {
            // The base paint comes first so the readout text lands on top of the face and
            // background.
            base.DoPaint(g, clientSize, location, width, height);
            
            string digiString = null;
            SBase.VisualDatas.DigiVisualData digiV = digiVisualData;
            SBase.VisualDatas.DateVisualData dateV = dateVisualData;
            
            int hours = DateTime.Hour;
            int minutes = DateTime.Minute;
            int second = DateTime.Second;

            // In 12-hour mode 0 becomes 12 am and 13 becomes 1 pm. For example, 00:05 shows as
            // 12:05 am and 13:07 as 01:07 pm. 24-hour mode leaves the hour unchanged.
            bool am = true;
            // The local am shadows the analog clock's field and is used only for this readout's
            // suffix.
            if (this.Clock24 == false)
            {
                if (hours > 11)
                {
                    hours -= 12;
                    am = false;
                }
                if (hours == 0)
                    hours = 12;
            }
            

            // Appending to a null string gives just the concatenated text.
            digiString += Uni.Utils01.ToDoubleDigit(hours) + ":" + Uni.Utils01.ToDoubleDigit(minutes);
            if (showSecondsDigi == true)
                digiString += ":" + Uni.Utils01.ToDoubleDigit(second);
            // The suffix appears only in 12-hour mode. With seconds shown, 13:07:09 becomes
            // "01:07:09 pm".
            if (this.Clock24 == false)
                digiString += " " + ((am == true) ? "am" : "pm");

            // The debug fill is drawn before the text, so the readout stays visible over it.
            if (UseBackgroundPic == false && UseBackgroundMarking == true)
                g.FillRectangle(new SolidBrush(Color.LightPink), digiVisualData.Bounds);

            digiV.Draw(g, digiString);

        }
        #endregion overrides
    } // class 
} // namespace
