using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class TrayTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // Presses the left button on the tray icon, as the icon's window reports it.
        static void Press(NotifyIcon icon, int clicks)
        {
            typeof(NotifyIcon).GetMethod("OnMouseDown", Private).Invoke(icon, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, 0, 0, 0) });
        }

        static void Wait(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds) Application.DoEvents();
        }

        [Fact]
        public void ClickShowsTheHiddenClocksForTheSetTimeAndDoubleClickPinsAndUnpinsThem()
        {
            string configDir;
            MainForm mainForm = StartupTests.StartMainForm(true, out configDir);
            try
            {
                MainDoc mainDoc = (MainDoc)typeof(MainForm).GetField("mainDoc", Private).GetValue(mainForm);
                mainDoc.ShowClockTempTime = 1;
                NotifyIcon icon = (NotifyIcon)typeof(MainForm).GetField("notifyIcon1", Private).GetValue(mainForm);
                WorldClockForm clock = StartupTests.GraphicClock(mainForm);
                Assert.False(clock.Visible);

                // A click shows the clocks for ShowClockTempTime seconds, then hides them again.
                Press(icon, 1);
                Assert.True(clock.Visible);
                Wait(600);
                Assert.True(clock.Visible);
                Wait(1200);
                Assert.False(clock.Visible);

                // A double click (its first press shows them for a moment) pins them past that time.
                Press(icon, 1);
                Press(icon, 2);
                Wait(1800);
                Assert.True(clock.Visible);

                // A double click on pinned clocks hides them.
                Press(icon, 1);
                Press(icon, 2);
                Assert.False(clock.Visible);
                Wait(1800);
                Assert.False(clock.Visible);
            }
            finally
            {
                StartupTests.EndMainForm(mainForm, configDir);
            }
        }
    }
}
