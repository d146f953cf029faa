/*
 * Tests single clocks held by a CombinedClock's manager: the values a clock's grid row shows, the
 * list grid's column binding, whether switching the clock type keeps a clock's state, and whether
 * a preview clock is drawn whole after its form is scaled. Berlin and Tokyo build the places;
 * Berlin has a daylight period and Tokyo has none. The tests that use a CombinedClock stop its
 * clock timer first, so only the UTC times they set drive the clocks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.CombinedClocks;
using PrilaZo.Interf02;
using PrilaZo.InterfSc;
using PrilaZo.ListClock;
using PrilaZo.ListClock.grid01;
using PrilaZo.SingleClocks.BaseClocks;
using PrilaZo.TZones;
using PrilaZo.Uni;
using Xunit;

namespace WorldClock.Tests
{
    public class SingleClockTests
    {
        // +1 h, daylight +1 h from the last Sunday of March 02:00 to the last Sunday of October 03:00.
        static LocationData Berlin()
        {
            TZone tz = new TZone("Berlin", "W. Europe", new DaylightPeriod("CEST",
                new DaylightTimeData(3, 0, 5, new DateTime(1, 1, 1, 2, 0, 0)),
                new DaylightTimeData(10, 0, 5, new DateTime(1, 1, 1, 3, 0, 0)),
                TimeSpan.FromHours(1)), TimeSpan.FromHours(1));
            // Not own-defined and with no correction, so only the zone sets the time.
            return new LocationData("Europe", "Germany", "Berlin", "", tz, false, TimeSpan.Zero);
        }

        static LocationData Tokyo()
        {
            return new LocationData("Asia", "Japan", "Tokyo", "", new TZone("Tokyo", "Tokyo", null, TimeSpan.FromHours(9)), false, TimeSpan.Zero);
        }

        [Fact]
        public void GridRowCellsShowTheClocksPlaceTimeAndDaylight()
        {
            int year = DateTime.Now.Year;
            using (CombinedClock cc = new CombinedClock())
            {
                cc.TimerClock.Stop();
                // Added first, so it is the clock that TimeDiffToLocal compares against.
                ISingleClock tokyo = cc.ScManager.AddClock("ref", SingleClockTypes.main);
                tokyo.LocationData = Tokyo();
                ISingleClock sc = cc.ScManager.AddClock("b", SingleClockTypes.main);
                sc.LocationData = Berlin();
                sc.ScProp.OwnLocationName = "Home";
                // The row reads the clock's values each time, so it reflects the times set below
                // without being fetched again.
                IGridData row = sc.GridData;

                tokyo.DateTimeUtc = new DateTime(year, 7, 1, 12, 0, 0);
                // July falls inside daylight time: 12:00 UTC plus the 1 h zone offset plus the 1 h
                // daylight shift is 14:00.
                sc.DateTimeUtc = new DateTime(year, 7, 1, 12, 0, 0);
                // The row shows the clock's own name for the place, not Berlin.
                Assert.Equal("Home", row.Location.Text);
                Assert.Equal("Germany", row.Country.Text);
                Assert.Equal("Europe", row.Region.Text);
                Assert.Equal(new DateTime(year, 7, 1, 14, 0, 0), row.Time.Time);
                Assert.True(row.IsDaylightSavingTime.Value);
                Assert.Equal(TimeSpan.FromHours(1), row.UtcOffset.Value);
                Assert.Equal(TimeSpan.FromHours(2), row.UtcOffsetWithDaylight.Value);
                Assert.Equal(TimeSpan.FromHours(1), row.DayLightSavingTimeDelta.Value);
                // In summer the zone name cell shows the daylight period's name.
                Assert.Equal("CEST", row.TimeZoneName.Text);
                // The offset is taken against the manager's first clock.
                Assert.Equal(TimeSpan.FromHours(-7), row.TimeDiffToLocal.Value);
                // Every cell leads back to its row and clock, which the grid columns rely on.
                Assert.Equal("b", ((IGridDataType)row.TimeZoneName).GridData.SingleClock.ScProp.ClockName);

                // January falls outside daylight time, so the row goes back to +1 h and the zone's
                // standard name. The difference to Tokyo's +9 h becomes −8 h, where summer's +2 h
                // gave −7 h, even though Tokyo's clock keeps its July time.
                sc.DateTimeUtc = new DateTime(year, 1, 15, 12, 0, 0);
                Assert.False(row.IsDaylightSavingTime.Value);
                Assert.Equal(TimeSpan.FromHours(1), row.UtcOffsetWithDaylight.Value);
                Assert.Equal("W. Europe", row.TimeZoneName.Text);
                Assert.Equal(TimeSpan.FromHours(-8), row.TimeDiffToLocal.Value);
            }
        }

        [Fact]
        public void ListGridFindsAColumnForEveryColumnStyleOfTheListClock()
        {
            // The grid takes its columns from the rows' properties: from the first row when there is
            // one (Mono), else from the row type IGridData.
            ScManListComp01 empty = new ScManListComp01();
            // A manager with no clocks, so the list has no first row.
            empty.InitList(new PrilaZo.ScMan01.ScManager01());
            using (ListClockCtrl ctrl = new ListClockCtrl())
            {
                string[] names = ctrl.ColStylesMappingNames;
                // The list clock maps eleven column styles.
                Assert.Equal(11, names.Length);
                foreach (object source in new object[] { new ScManListComp01(), empty })
                {
                    // The binding context's currency manager reports the item properties that the
                    // grid builds its columns from.
                    PropertyDescriptorCollection props = new BindingContext()[source].GetItemProperties();
                    foreach (string name in names)
                        Assert.NotNull(props.Find(name, false));
                }
            }
        }

        [Fact]
        public void ChangingTheClockTypeKeepsTheClocksState()
        {
            using (CombinedClock cc = new CombinedClock())
            {
                cc.TimerClock.Stop();
                // The clock starts analog, so the two changes below pass through both other types.
                cc.ScManager.CurrentClockType = ClockType.Analog;
                ISingleClock sc = cc.ScManager.AddClock("a", SingleClockTypes.main);
                sc.LocationData = Berlin();
                sc.ScProp.OwnLocationName = "Home";
                sc.ScProp.Clock24 = true;
                sc.ScProp.ShowSecondsDigi = true;
                sc.ScTimer.AddTime(new DateTime(2020, 1, 1, 7, 0, 0), TimerTimeTypes.Dayly, "wake");
                // Saved to check that the clock's identity survives the changes.
                string ident = sc.Ident;
                int invalidated = 0;
                // Subscribed before the type changes, so a count above zero later shows the old
                // subscriber is still reached.
                sc.evInvalidate += (s, e) => invalidated++;

                sc.ChangeClockType(ClockType.Digital);
                sc.ChangeClockType(ClockType.AnalogDigital);

                Assert.Equal(ident, sc.Ident);
                Assert.Equal("Home", sc.City);
                Assert.Equal("Berlin", sc.LocationData.Location);
                Assert.True(sc.ScProp.Clock24);
                Assert.True(sc.ScProp.ShowSecondsDigi);
                Assert.Equal(1, sc.ScTimer.Count);
                // The manager still holds the same clock object in its first place.
                Assert.Same(sc, cc.ScManager[0]);
                // The new model still reaches its control and the old subscribers.
                sc.TickDateTime(TimeBase.UtcNow, TickType.minute);
                // The tick and the new time must raise evInvalidate through the new model.
                sc.DateTimeUtc = TimeBase.UtcNow;
                Assert.True(invalidated > 0);
            }
        }

        [Fact]
        public void PreviewClockDrawsWholeWhenItsFormWidensMoreThanItGrows()
        {
            // As the options' preview clocks: a form whose default font is wider than the designed
            // one (Mono: DejaVu Sans for Microsoft Sans Serif) scales widths by about 1.28, heights by 1.
            using (Form form = new Form())
            {
                SingleClock sc = new SingleClock();
                sc.SetAutoVisualDataManager();
                // The designed size, before the form scales it.
                sc.Size = new Size(99, 91);
                form.Controls.Add(sc);
                form.Show();
                sc.ChangeClockType(ClockType.AnalogDigital);
                ((ISingleClock)sc).ScProp.DateSize = DateSize.Big;
                // The background matches the form's, so the bottom row of a whole clock shows only
                // that background, which the brightness check below takes as light.
                sc.SpecialBackgroundColor = form.BackColor;
#pragma warning disable 618
                // Form.Scale(float, float) is marked obsolete, hence the suppressed warning 618;
                // widths grow by 1.28 and heights stay the same.
                form.Scale(1.28f, 1f);
#pragma warning restore 618
                // Lets the pending layout and painting run before the clock is drawn.
                Application.DoEvents();
                using (Bitmap bm = new Bitmap(sc.Width, sc.Height))
                {
                    // Draws the control as it now is into a bitmap of its scaled size.
                    sc.DrawToBitmap(bm, new Rectangle(Point.Empty, bm.Size));
                    // The lowest line (the place) ends above the bottom edge: nothing is cut off.
                    for (int x = 0; x < bm.Width; x++)
                        Assert.True(bm.GetPixel(x, bm.Height - 1).GetBrightness() > 0.5f, "clock cut off at the bottom");
                }
            }
        }
    }
}
