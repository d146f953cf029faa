/*
 * Shows a CombinedClock with one clock in a form and draws the clock to a bitmap for the analog,
 * digital and combined clock types. For each type it checks that the bright pixels in the bottom
 * quarter are horizontally centred and do not touch the left edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.CombinedClocks;
using PrilaZo.InterfSc;
using PrilaZo.Uni;
using Xunit;

namespace WorldClock.Tests
{
    public class ClockTextTests
    {
        [Fact]
        public void DateAndPlaceSitCentredInsideTheClock()
        {
            using (Form form = new Form())
            using (CombinedClock cc = new CombinedClock())
            {
                cc.TimerClock.Stop();
                form.Controls.Add(cc);
                form.Show();
                ISingleClock sc = cc.ScManager.AddClock("c1", SingleClockTypes.main);
                sc.ScProp.OwnLocationName = "Buenos Aires";
                // Without a design the clock is black: the texts are made white to tell them from it.
                cc.VisualDataManager.DateVisualData.ForeColor = Color.White;
                cc.VisualDataManager.CityVisualData.ForeColor = Color.White;
                foreach (ClockType type in new[] { ClockType.Analog, ClockType.Digital, ClockType.AnalogDigital })
                {
                    cc.ScManager.CurrentClockType = type;
                    // Messages are pumped so the new clock type is applied before the control is
                    // drawn.
                    Application.DoEvents();
                    Control c = sc.GetControl();
                    using (Bitmap bm = new Bitmap(c.Width, c.Height))
                    {
                        c.DrawToBitmap(bm, new Rectangle(Point.Empty, bm.Size));
                        // Ink of the lowest text lines (date and place) is as far from the left as from the right edge.
                        int left = bm.Width, right = -1;
                        // Pixels brighter than 0.5 count as text ink, searched from three quarters
                        // of the height down.
                        for (int y = bm.Height * 3 / 4; y < bm.Height; y++)
                            for (int x = 0; x < bm.Width; x++)
                                if (bm.GetPixel(x, y).GetBrightness() > 0.5f) { left = Math.Min(left, x); right = Math.Max(right, x); }
                        Assert.True(right > left, type + ": no text drawn");
                        // bm.Width - 1 - right is the right margin; e.g. width 200, left 40, right
                        // 158 gives 199 - 158 - 40 = 1, within the allowed 3 px.
                        Assert.InRange(bm.Width - 1 - right - left, -3, 3);
                        Assert.True(left > 0, type + ": text cut at the edges");
                    }
                }
            }
        }
    }
}
