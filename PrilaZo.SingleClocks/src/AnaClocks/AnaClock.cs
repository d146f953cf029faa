/*
 * Paints an analog clock on a Windows Forms control, on top of the background and dial that the
 * base DoPaint draws first. After the base, it adds the am/pm label, the hands, the date and
 * either the city or the clock name. A time tick repaints only the dial circle and the date area,
 * and a location change repaints only the city area; both are skipped while noUpdate is set. The
 * visual-data objects it draws with are base-class fields, filled from the visual data manager.
 */
#region using

using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using Uni = PrilaZo.Uni;
using Scs = PrilaZo.SingleClocks;
using SBase = PrilaZo.SingleClocks.BaseClocks;
using System.Windows.Forms;
#endregion using

namespace PrilaZo.SingleClocks.AnaClocks 
{
    [Serializable]
    internal class AnaClock : SBase.SingleClock01
    {
        #region variables

        /// <summary>
        /// True while the clock's hour is before noon. InitClockValues sets it on every paint and
        /// DrawAmPm reads it.
        /// </summary>
        bool am = true;

        #endregion variables

        #region variables (protected)
        #endregion variables (protected)

        #region variables (private)
        #endregion variables (private)

        #region constructors/destructors
        internal AnaClock(Control ctrl)
            : base(ctrl) 
        {
            // Marks the clock as analog for the base DoPaint, which draws the dial only for
            // non-digital types.
            clockType = Uni.ClockType.Analog;
        }

        /// <summary>
        /// Builds an analog clock from an existing clock, so the base copy carries over its
        /// settings and visual data.
        /// </summary>
        internal AnaClock(SBase.SingleClock01 sc01A) : base(sc01A) 
        {
            clockType = Uni.ClockType.Analog;
        }
        #endregion constructors/destructors


        #region methods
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


        /// <summary>
        /// Runs the base invalidation first, then adds the union of the dial circle and the date
        /// text area, so both repaint in one pass.
        /// </summary>
        internal override void InvalidateTime(object thisObj)
        {
            base.InvalidateTime(thisObj);

            if (noUpdate == false)
            {
                Region invalidateRegion;
                invalidateRegion = new Region(visualDataManager.ClockFaceManager.AnaScaler.CircleBounds);

                invalidateRegion.Union(dateVisualData.BoundsDrawing);

                ctrl.Invalidate(invalidateRegion);
            }
        }

        /// <summary>
        /// Only the city text area needs repainting when the location changes.
        /// </summary>
        internal override void InvalidateLocation(object thisObj)
        {
            base.InvalidateLocation(thisObj);

            if (noUpdate == false)
            {
                Region invalidateRegion = new Region(cityVisualData.BoundsDrawing);
                ctrl.Invalidate(invalidateRegion);
            }
        }

        internal override void DoScale()
        {
            base.DoScale();
        }

        /// <summary>
        /// Sets am from the hour of DateTime. For example, 14:05 gives hour 14, which is over 11,
        /// so am becomes false; 09:30 keeps it true.
        /// </summary>
        private void InitClockValues()
        {
            int hour = DateTime.Hour;
            int minute = DateTime.Minute;
            int second = DateTime.Second;

            am = true;
            if (hour > 11)
            {
                hour -= 12;
                am = false;
            }
        }

        /// <summary>
        /// Draws the literal "am" or "pm" into the am/pm area's bounds.
        /// </summary>
        private void DrawAmPm(Graphics g)
        {
            SBase.VisualDatas.AmPmVisualData ampmV = amPmVisualData;
            if (am == true)
                ampmV.Draw(g, "am");
            else
                ampmV.Draw(g, "pm");
        }

        internal override void DoPaint(Graphics g, Size clientSize, Point location, int width, int height)
        {
            // The base draws the background and dial first, so everything below lands on top of
            // them.
            base.DoPaint(g, clientSize, location, width, height);

            string city = City;
            SBase.VisualDatas.DateVisualData dateV = dateVisualData;
            SBase.VisualDatas.CityVisualData cityV = cityVisualData;

            // Debug-style marking: with no background picture, the city, dial and am/pm areas are
            // filled with solid colours to show their bounds.
            if (UseBackgroundPic == false && UseBackgroundMarking == true)
            {
                g.FillRectangle(new SolidBrush(Color.LightPink), cityVisualData.Bounds);
                g.FillRectangle(new SolidBrush(Color.LightPink), anaVisualData.Bounds);
                g.FillRectangle(new SolidBrush(Color.Lime), amPmVisualData.Bounds);
            }

            // am must be recomputed before DrawAmPm reads it, or the label lags one paint behind.
            InitClockValues();
            DrawAmPm(g);

            // The hands are set from the clock's DateTime just before drawing; showSecondsAna
            // decides whether the second hand is drawn.
            anaVisualData.SetTime(DateTime);
            anaVisualData.Draw(g, showSecondsAna);

            string dt;
            // Any date format other than Slash or Point falls back to month-first order.
            if (dateFormat == Uni.DateFormat.Slash)
                dt = DateTime.ToString("ddd dd / MM / yy", dtFormatInfo);
            else if (dateFormat == Uni.DateFormat.Point)
                dt = DateTime.ToString("ddd  dd.MM yy", dtFormatInfo);
            else
                dt = DateTime.ToString("ddd MM / dd / yy", dtFormatInfo);
            // With DateSize.None the date string is still built but not drawn.
            if (dateSize != Uni.DateSize.None)
                dateV.Draw(g, dt);

            // When the city is shown and an alarm is on, a red fill goes under the city text. When
            // showClockName is true, the clock name is drawn instead, without the alarm fill.
            if (showClockName == false)
                if (alarmOn == false)
                    cityV.Draw(g, city);
                else
                {
                    g.FillRectangle(Brushes.Red, cityVisualData.BoundsDrawing);
                    cityV.Draw(g, city);
                }

            else
                cityV.Draw(g, clockName);

        }
        #endregion overrides
    } // class 
} // namespace
