/*
 * Checks the layout and the clock manager of a CombinedClock sized 600 x 400 with its timer
 * stopped. The layout test reads the natural size reported through evAutoScale, and each clock
 * control's size and position for three and four clocks per row. The manager test covers adding a
 * duplicate name, removing, renaming and exchanging clocks, and the day-of-week default for new
 * clocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.CombinedClocks;
using PrilaZo.InterfSc;
using PrilaZo.Uni;
using PrilaZo.Uni02;
using Xunit;

namespace WorldClock.Tests
{
    public class CombinedClockTests
    {
        /// <summary>
        /// Builds a CombinedClock with clocks named c1, c2, ... up to the given count, with its
        /// timer stopped.
        /// </summary>
        static CombinedClock NewGraphicClock(int clocks)
        {
            CombinedClock cc = new CombinedClock();
            cc.TimerClock.Stop();
            cc.ClientSize = new Size(600, 400);
            for (int i = 1; i <= clocks; i++) cc.ScManager.AddClock("c" + i, SingleClockTypes.main);
            return cc;
        }

        /// <summary>
        /// Clock names in the manager's enumeration order.
        /// </summary>
        static List<string> Names(IScManager scm)
        {
            List<string> names = new List<string>();
            foreach (ISingleClock sc in scm) names.Add(sc.ScProp.ClockName);
            return names;
        }

        [Fact]
        public void LayouterPlacesTheClocksRowByRowWithOneGap()
        {
            using (CombinedClock cc = NewGraphicClock(7))
            {
                SizeF natural = SizeF.Empty;
                // evAutoScale reports the natural width and height; the last report is kept.
                cc.evAutoScale = (w, h) => natural = new SizeF(w, h);
                cc.ClocksInLine = 3;

                IClockData cd = cc.VisualDataManager.ScaleManager.ClockData;
                // Expected size of each clock control: design size times ScaleClock times 0.9882,
                // truncated to int.
                int cw = (int)(cc.ScaleClock * cd.ClockWidth * 0.9882f);
                int ch = (int)(cc.ScaleClock * cd.ClockHeight * 0.9882f);
                // 3 + 3 + 1 clocks: the natural size has one gap more than clocks per row and per column.
                Assert.Equal(3 * cd.ClockWidth + 4 * cd.DistanceX, natural.Width, 3);
                Assert.Equal(3 * cd.ClockHeight + 4 * cd.DistanceY, natural.Height, 3);
                // The gap is the smaller of the spare width and height shares.
                int gap = Math.Min((600 - 3 * cw) / 4, (400 - 3 * ch) / 4);
                for (int k = 0; k < 7; k++)
                {
                    Control c = cc.ScManager[k].GetControl();
                    int row = k / 3 + 1, col = k % 3 + 1;
                    Assert.Equal(new Size(cw, ch), c.Size);
                    // Clocks fill rows left to right; e.g. k = 4 is row 2, column 2, at (2 * gap +
                    // cw, 2 * gap + ch).
                    Assert.Equal(new Point(col * gap + (col - 1) * cw, row * gap + (row - 1) * ch), c.Location);
                }

                // 4 + 3 clocks: the fifth clock starts the second row.
                cc.ClocksInLine = 4;
                // Seven clocks at four per row make two rows: five horizontal gaps and three
                // vertical ones.
                gap = Math.Min((600 - 4 * cw) / 5, (400 - 2 * ch) / 3);
                Assert.Equal(new Point(gap, 2 * gap + ch), cc.ScManager[4].GetControl().Location);
                // Index 3 is the last clock of the first row.
                Assert.Equal(new Point(4 * gap + 3 * cw, gap), cc.ScManager[3].GetControl().Location);
            }
        }

        [Fact]
        public void ManagerAddsRemovesRenamesAndExchangesClocks()
        {
            using (CombinedClock cc = NewGraphicClock(4))
            {
                IScManager scm = cc.ScManager;
                Control c1 = scm["c1"].GetControl();
                Control c2 = scm["c2"].GetControl();
                // A name already in use is refused.
                Assert.Throws<ApplicationException>(() => scm.AddClock("c3", SingleClockTypes.main));

                // A name that does not exist stops the whole removal.
                Assert.Throws<ApplicationException>(() => scm.RemoveClocks(new string[] { "c2", "x" }));
                Assert.Equal(new[] { "c1", "c2", "c3", "c4" }, Names(scm));

                List<int> removed = new List<int>();
                cc.ScManagerIntern.evRemoveClocks += (ctrls, inds) => removed.AddRange(inds);
                scm.RemoveClocks(new string[] { "c4", "c2" });
                Assert.Equal(new[] { "c1", "c3" }, Names(scm));
                // Indices are reported in the order the names were given: c4 is index 3, c2 index
                // 1.
                Assert.Equal(new[] { 3, 1 }, removed);
                Assert.False(cc.Controls.Contains(c2));

                scm.RenameClock("c3", "Home");
                Assert.Null(scm["c3"]);
                Control home = scm["Home"].GetControl();

                scm.ExchangeClocks("c1", "Home");
                Assert.Equal(new[] { "Home", "c1" }, Names(scm));
                // Exchanging also swaps the controls' order in the parent's control collection.
                Assert.True(cc.Controls.GetChildIndex(home) < cc.Controls.GetChildIndex(c1));

                // A clock added after the day of the week was switched off does not show it either.
                cc.ScManagerIntern.ShowDayOfWeek = false;
                Assert.False(scm.AddClock("c5", SingleClockTypes.main).ScProp.ShowDayOfWeek);
            }
        }
    }
}
