/*
 * Builds the program's main window and MultiClockManager without starting the application, setting
 * and reading private fields by reflection. It checks how the clock model changes as the graphic
 * and list clocks are shown and closed. Along the way it fills the list clock with a Tokyo clock
 * and a UTC text clock. It then checks the grid rows, repaints as time passes, row height after a
 * font change, and that no exception reaches Application.ThreadException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.TZones;
using PrilaZo.Uni;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class ListClockTests
    {
        /// <summary>
        /// Finds public and private instance members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // The program's main window, its work folder in a folder of its own, and its clock manager.
        internal static MultiClockManager NewClockManager(MainDoc mainDoc)
        {
            MainForm mainForm = new MainForm();
            // A new GUID-named folder under the temp path keeps each run's files apart.
            string dir = Path.Combine(Path.GetTempPath(), "wclist" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            typeof(MainForm).GetField("workPath", Any).SetValue(mainForm, dir);
            MultiClockManager mcm = new MultiClockManager(mainForm, new NotifyIcon(), new ContextMenu(), mainDoc, new System.Windows.Forms.Timer(), new System.Windows.Forms.Timer(), false);
            // The manager is also stored back into the main form's field.
            typeof(MainForm).GetField("multiClockManager", Any).SetValue(mainForm, mcm);
            return mcm;
        }

        /// <summary>
        /// Reads a field by name from the object's type or the first base type that declares it;
        /// looking level by level with DeclaredOnly makes private fields of base classes reachable.
        /// Throws MissingFieldException when no level has it.
        /// </summary>
        internal static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Waits the given milliseconds while pumping messages so timers and repaints run.
        /// </summary>
        internal static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Tokyo: +9 h all year, no daylight saving time.
        internal static LocationData Tokyo()
        {
            return new LocationData("Asia", "Japan", "Tokyo", "", new TZone("Tokyo", "Tokyo Standard Time", null, TimeSpan.FromHours(9)), false, TimeSpan.Zero);
        }

        [Fact]
        public void ShowClockSwitchesBetweenGraphicBothAndGraphicAndTheListShowsARowPerClock()
        {
            List<Exception> errors = new List<Exception>();
            // Exceptions from UI event handlers are collected here and asserted empty at the end.
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            MainDoc mainDoc = new MainDoc();
            MultiClockManager mcm = NewClockManager(mainDoc);
            // ShowClockModel is called with the current model so the manager opens its windows;
            // the overload is chosen by its ClockModels parameter.
            typeof(MultiClockManager).GetMethod("ShowClockModel", Any, null, new[] { typeof(ClockModels) }, null).Invoke(mcm, new object[] { mainDoc.ClockModel });
            WorldClockForm graphic = (WorldClockForm)Field(mcm, "graphicClock");
            try
            {
                // "Show List Clock" on the graphic clock: both windows.
                ((MenuItem)Field(graphic, "miShowClock")).PerformClick();
                ListClockForm list = (ListClockForm)Field(mcm, "listClock");
                Application.DoEvents();
                Assert.Equal(ClockModels.GraphicAndListMode, mainDoc.ClockModel);
                Assert.True(list.Visible && graphic.Visible);

                IScManager scm = list.CombinedClock.ScManager;
                scm[0].LocationData = Tokyo();
                scm[0].ScProp.ShowSecondsDigi = true;
                scm.AddClock("UTC", SingleClockTypes.text).LocationData = LocationData.UtcLocationData();
                // The grid sits in private fields two controls deep in the list window.
                DataGrid grid = (DataGrid)Field(Field(Field(list, "listCombinedClock1"), "listClockCtrl01"), "myGrid011");
                // The CurrencyManager over the grid's data source lists one row per clock.
                CurrencyManager rows = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
                Assert.Equal(2, rows.Count);
                IGridData tokyo = (IGridData)rows.List[0];
                Assert.Equal("Tokyo", tokyo.Location.Text);
                Assert.Equal("Japan", tokyo.Country.Text);
                Assert.Equal(TimeSpan.FromHours(9), tokyo.UtcOffset.Value);
                Assert.Equal(TimeSpan.FromHours(9), tokyo.UtcOffsetWithDaylight.Value);
                Assert.False(tokyo.IsDaylightSavingTime.Value);
                Assert.Equal("Tokyo Standard Time", tokyo.TimeZoneName.Text);
                // The row's time is Tokyo time, so it must be within a minute of UTC plus 9 h.
                Assert.InRange(tokyo.Time.Time, DateTime.UtcNow.AddHours(9).AddMinutes(-1), DateTime.UtcNow.AddHours(9).AddMinutes(1));
                // The difference is to the first row's place.
                Assert.Equal(TimeSpan.FromHours(-9), ((IGridData)rows.List[1]).TimeDiffToLocal.Value);

                // The rows are painted anew as the clocks tick.
                int repaints = 0;
                grid.Invalidated += (s, e) => repaints++;
                Wait(1500);
                Assert.NotEqual(0, repaints);

                // A larger font in the list clock's settings makes the rows higher too.
                list.GridClockDesign.ClockFont = new System.Drawing.Font(grid.Font.FontFamily, 20);
                // Row 1's cell must be taller than a line of the grid's own font.
                Assert.True(grid.GetCellBounds(1, 0).Height > grid.Font.Height);

                // "Close this Window" on the list clock: the graphic clock alone.
                ((MenuItem)Field(list, "miShowClock")).PerformClick();
                Assert.Null(Field(mcm, "listClock"));
                Assert.True(list.IsDisposed);
                Assert.Equal(ClockModels.GraphicMode, mainDoc.ClockModel);
                Assert.False(graphic.IsDisposed);
                Assert.Empty(errors);
            }
            finally
            {
                Application.ThreadException -= onError;
                // The graphic window is closed even when an assertion fails.
                graphic.Close();
            }
        }
    }
}
