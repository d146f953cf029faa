/*
 * Opens graphic world clock windows on work folders and checks that settings, added clocks and
 * window place survive a close and a new start, and that a foreign data file is refused. It also
 * checks that Time Conversion converts a set time between the clicked clock's place and the
 * others, that the month and year calendars open on today and page by a month or a year, and that
 * a right button press on a clock selects it. Windows are driven through menu items, private
 * fields and raw window messages reached by reflection, and each test closes and disposes its
 * forms in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.TZones;
using PrilaZo.Uni;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class WorldClockTests
    {
        /// <summary>
        /// Reflection flags that find public and non-public instance members alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // +1 h, daylight +1 h from the last Sunday of March 02:00 to the last Sunday of October 03:00.
        static LocationData Berlin()
        {
            TZone tz = new TZone("Berlin", "W. Europe", new DaylightPeriod("CEST",
                new DaylightTimeData(3, 0, 5, new DateTime(1, 1, 1, 2, 0, 0)),
                new DaylightTimeData(10, 0, 5, new DateTime(1, 1, 1, 3, 0, 0)),
                TimeSpan.FromHours(1)), TimeSpan.FromHours(1));
            return new LocationData("Europe", "Germany", "Berlin", "", tz, false, TimeSpan.Zero);
        }

        /// <summary>
        /// Also used by DesignerTests: builds the form, initializes it with the given folder and
        /// document, shows it and pumps pending messages so the handlers queued by Show run before
        /// the caller uses it.
        /// </summary>
        internal static WorldClockForm OpenGraphicClock(WorkFolder work, MainDoc mainDoc)
        {
            WorldClockForm form = new WorldClockForm();
            form.Init(work, mainDoc, false, null, null, false, Utils01.undefinedPoint, false);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Keeps the message loop running for ms milliseconds so window timers can fire; the short
        /// sleep keeps the loop from spinning.
        /// </summary>
        static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void GraphicClockSavesItsSettingsAndClocksOnCloseAndGetsThemBackAtTheNextStart()
        {
            WorkFolder work = new WorkFolder();
            MainDoc mainDoc = new MainDoc();
            WorldClockForm first = OpenGraphicClock(work, mainDoc);
            Point place;
            Size size;
            try
            {
                // A second main clock joins the default one, which is why the restored manager
                // must hold two.
                first.CombinedClock.ScManager.AddClock("Berlin", SingleClockTypes.main).LocationData = Berlin();
                first.Doc.ClocksInLine = 1;
                first.Doc.ClockType = ClockType.Digital;
                first.Doc.DateFormat = DateFormat.Point;
                ((DataDoc)first.Doc).TimerDlgStartPosition = new Point(300, 200);
                place = first.Location;
                // Place and size are captured before closing to compare with what the second start
                // restores.
                size = first.Size;
            }
            finally
            {
                first.Close();
                first.Dispose();
            }
            // Closing the window is what writes opdata_G.axp into the work folder.
            Assert.True(File.Exists(Path.Combine(work.Dir, "opdata_G.axp")));

            WorldClockForm second = new WorldClockForm();
            try
            {
                // The same steps as OpenGraphicClock, written out; the position check comes after
                // Show, so a move made while showing would be caught.
                second.Init(work, mainDoc, false, null, null, false, Utils01.undefinedPoint, false);
                second.Show();
                Application.DoEvents();
                // Every dialog position comes back, the alarm dialog's too, and showing the
                // window (Mono scales and places it then) is no move that forgets them.
                Assert.Equal(new Point(300, 200), ((DataDoc)second.Doc).TimerDlgStartPosition);

                IScManager scm = second.CombinedClock.ScManager;
                Assert.Equal(2, scm.Count);
                Assert.Equal("Berlin", scm[1].ScProp.ClockName);
                Assert.Equal("Berlin", scm[1].LocationData.Location);
                // Clock type and date format are read from the manager, so they must have been
                // applied on load and not only stored.
                Assert.Equal(ClockType.Digital, scm.CurrentClockType);
                Assert.Equal(DateFormat.Point, scm.DateFormat);
                Assert.Equal(1, second.CombinedClock.ClocksInLine);
                Assert.Equal(place, second.Location);
                // The new clock's settings are working ones, and the loaded window applies them:
                // same size from the same scale factors, fully opaque.
                Assert.Equal(size, second.Size);
                Assert.Equal(1.0, second.Opacity, 3);
            }
            finally
            {
                second.Close();
                second.Dispose();
            }

            // A data file that holds a type the clock doesn't store is refused before it is built.
            using (Stream s = File.Create(Path.Combine(work.Dir, "opdata_G.axp"))) new BinaryFormatter().Serialize(s, new Version(1, 0));
            WorldClockForm third = new WorldClockForm();
            // The same Init call must now throw, since the foreign file has replaced the saved
            // one.
            Assert.Throws<SerializationException>(() => third.Init(work, mainDoc, false, null, null, false, Utils01.undefinedPoint, false));
            third.Dispose();
            // Deletes the work folder and everything saved in it.
            Directory.Delete(work.Dir, true);
        }

        [Fact]
        public void TimeConversionSetsTheTimeAtTheClickedClocksPlaceAndShowsThatMomentAtTheOthers()
        {
            // Each test uses a fresh work folder and deletes it in finally.
            WorkFolder work = new WorkFolder();
            WorldClockForm clock = OpenGraphicClock(work, new MainDoc());
            try
            {
                // The first clock is set to UTC, so its converted time is the UTC moment itself.
                clock.CombinedClock.ScManager[0].LocationData = LocationData.UtcLocationData();
                ISingleClock berlin = clock.CombinedClock.ScManager.AddClock("Berlin", SingleClockTypes.main);
                berlin.LocationData = Berlin();

                // The user right-clicks the Berlin clock and picks Tools > Time Conversion.
                typeof(ClockBaseForm).GetField("selectedSingleClock", Any).SetValue(clock, berlin);
                ((MenuItem)typeof(ClockBaseForm).GetField("miTimeConversion", Any).GetValue(clock)).PerformClick();
                // The calculator form is read from the clock's private timeCalcForm field, which
                // the menu click fills.
                TimeCalculatorForm calc = (TimeCalculatorForm)typeof(ClockBaseForm).GetField("timeCalcForm", Any).GetValue(clock);
                Application.DoEvents();

                // The calculator has its own clock manager with copies of both clocks.
                IScManager copies = calc.CombinedClock.ScManager;
                Assert.Equal(2, copies.Count);
                // The seconds start at zero, so the moment begins on a whole minute.
                Assert.Equal(0, copies["Berlin"].DateTimeUtc.Second);
                Label place = (Label)calc.Controls.Find("lblPlace", true)[0];
                DateTimePicker time = (DateTimePicker)calc.Controls.Find("dtpTime", true)[0];
                Assert.Contains("Berlin", place.Text);

                // Noon in Berlin in summer (+2 h) is 10:00 UTC, in winter (+1 h) 11:00 UTC.
                // (The daylight rule is that of the current year.)
                int year = DateTime.Now.Year;
                time.Value = new DateTime(year, 7, 1, 12, 0, 0);
                // Clock01, the first clock's name, is the same clock as copies[0] below.
                Assert.Equal(new DateTime(year, 7, 1, 10, 0, 0), copies["Clock01"].WorldTime.Time);
                Assert.Equal(new DateTime(year, 7, 1, 12, 0, 0), copies["Berlin"].WorldTime.Time);
                time.Value = new DateTime(year, 12, 24, 12, 30, 0);
                // 24 December is outside daylight time: 12:30 at +1 h is 11:30 UTC.
                Assert.Equal(new DateTime(year, 12, 24, 11, 30, 0), copies[0].WorldTime.Time);

                // The set time stays: the calculator's clocks don't run on.
                Wait(1500);
                Assert.Equal(new DateTime(year, 12, 24, 11, 30, 0), copies[0].WorldTime.Time);

                calc.Close();
                // Closing the calculator writes its own data and design files into the work
                // folder, apart from the main clock's.
                Assert.True(File.Exists(Path.Combine(work.Dir, "opdataTimeClcGr01.oda")));
                Assert.True(File.Exists(Path.Combine(work.Dir, "DsnDataTimeClcGr01.oda")));
            }
            finally
            {
                clock.Close();
                clock.Dispose();
                Directory.Delete(work.Dir, true);
            }
        }

        // Clicks the calendar's arrow button, found with HitTest in the calendar's title row.
        static void ClickArrow(MonthCalendar calendar, MonthCalendar.HitArea button)
        {
            // Scans the top 30 pixel rows column by column and clicks the first point whose hit
            // test names the wanted button.
            for (int x = 0; x < calendar.Width; x++)
                for (int y = 0; y < 30; y++)
                    if (calendar.HitTest(x, y).HitArea == button)
                    {
                        MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                        // OnMouseDown and OnMouseUp are protected on Control, so they are invoked
                        // through reflection to stand in for a real click at that point.
                        typeof(Control).GetMethod("OnMouseDown", Any).Invoke(calendar, new object[] { e });
                        typeof(Control).GetMethod("OnMouseUp", Any).Invoke(calendar, new object[] { e });
                        return;
                    }
            // No point in the scanned band hit the button.
            throw new InvalidOperationException(button.ToString());
        }

        [Fact]
        public void CalendarsShowTodayAndTheirArrowsMoveAMonthOrAYear()
        {
            WorkFolder work = new WorkFolder();
            WorldClockForm clock = OpenGraphicClock(work, new MainDoc());
            try
            {
                // Tools > Month Calendar: this month, today marked.
                DateTime today = DateTime.Today, month = new DateTime(today.Year, today.Month, 1);
                ((MenuItem)ListClockTests.Field(clock, "miMonthCalendar")).PerformClick();
                // The calendar dialog and its MonthCalendar are private fields, reached by name.
                Form monthDlg = (Form)ListClockTests.Field(clock, "monthCalendarDlg");
                MonthCalendar calendar = (MonthCalendar)ListClockTests.Field(monthDlg, "monthCalendar1");
                Assert.True(monthDlg.Visible);
                Assert.Equal(today, calendar.TodayDate);
                Assert.Equal(today, calendar.SelectionStart);
                // GetDisplayRange(true) counts only fully shown months, so its Start is the first
                // day of the month in view.
                Assert.Equal(month, calendar.GetDisplayRange(true).Start);
                ClickArrow(calendar, MonthCalendar.HitArea.NextMonthButton);
                Assert.Equal(month.AddMonths(1), calendar.GetDisplayRange(true).Start);
                ClickArrow(calendar, MonthCalendar.HitArea.PrevMonthButton);
                ClickArrow(calendar, MonthCalendar.HitArea.PrevMonthButton);
                // One step forward and two back land one month before the current one.
                Assert.Equal(month.AddMonths(-1), calendar.GetDisplayRange(true).Start);

                // Tools > Year Calendar: the twelve months of this year, today marked; the arrows move a year.
                ((MenuItem)ListClockTests.Field(clock, "miYearCalendar")).PerformClick();
                Form yearDlg = (Form)ListClockTests.Field(clock, "yearCalendarDlg");
                calendar = (MonthCalendar)ListClockTests.Field(yearDlg, "monthCalendar1");
                Assert.Equal(today, calendar.SelectionStart);
                // The whole current year is in view at once, from 1 January to 31 December.
                Assert.Equal(new DateTime(today.Year, 1, 1), calendar.GetDisplayRange(true).Start);
                Assert.Equal(new DateTime(today.Year, 12, 31), calendar.GetDisplayRange(true).End);
                ClickArrow(calendar, MonthCalendar.HitArea.NextMonthButton);
                // In the year calendar the next arrow moves a full year, to 1 January of next
                // year.
                Assert.Equal(new DateTime(today.Year + 1, 1, 1), calendar.GetDisplayRange(true).Start);
                ClickArrow(calendar, MonthCalendar.HitArea.PrevMonthButton);
                ClickArrow(calendar, MonthCalendar.HitArea.PrevMonthButton);
                // Forward one year and back two: the previous year.
                Assert.Equal(new DateTime(today.Year - 1, 1, 1), calendar.GetDisplayRange(true).Start);

                // Closed, each leaves its place with the clock.
                monthDlg.Location = new Point(30, 40);
                monthDlg.Close();
                yearDlg.Close();
                // The month dialog writes its position into DataDoc when it closes.
                Assert.Equal(new Point(30, 40), ((DataDoc)clock.Doc).MonthCalendarStartPosition);
                // Closing the year dialog clears the clock's reference to it.
                Assert.Null(ListClockTests.Field(clock, "yearCalendarDlg"));
            }
            finally
            {
                clock.Close();
                clock.Dispose();
                // Removes the work folder after the forms are closed.
                Directory.Delete(work.Dir, true);
            }
        }

        [Fact]
        public void RightButtonDownOnAClockReachesTheWindowAndSelectsThatClockForItsMenu()
        {
            WorkFolder work = new WorkFolder();
            WorldClockForm clock = OpenGraphicClock(work, new MainDoc());
            try
            {
                ISingleClock berlin = clock.CombinedClock.ScManager.AddClock("Berlin", SingleClockTypes.main);
                Application.DoEvents();
                // Emptied, the menu doesn't wait for the user.
                ContextMenu menu = (ContextMenu)typeof(ClockBaseForm).GetField("contextMenu", Any).GetValue(clock);
                // Clearing the items as the menu pops up leaves it empty, so the test is not held
                // by an open menu.
                menu.Popup += delegate { menu.MenuItems.Clear(); };

                // Mono hands the click to the clock itself: WM_RBUTTONDOWN, MK_RBUTTON, at (5, 5) of
                // the second clock (a point left in its own coordinates would miss it).
                WorldClockFormBase.SendMessage(berlin.GetControl().Handle, 0x204, 2, (5 << 16) | 5);
                // The clock under the press must be the one stored for the context menu.
                Assert.Same(berlin, typeof(ClockBaseForm).GetField("selectedSingleClock", Any).GetValue(clock));
            }
            finally
            {
                clock.Close();
                clock.Dispose();
                Directory.Delete(work.Dir, true);
            }
        }
    }
}
