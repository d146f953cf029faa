/*
 * Drives one alarm end to end through a running main form and checks what the user would hear and
 * see. STUBS_WAV_DIR points the program's sound output at a fresh temp folder, so each sound it
 * plays shows up there as a file. The test sets a single-time alarm on the first single clock and
 * pumps the message loop until four files exist. It relies on file names sorting in playing order
 * and carrying the sound kind as their third dash-separated part. A handler on the static
 * AlarmBeep.evAlarmBlink records the tray icon at each blink. The alarm is then stopped through
 * the clock's context menu, reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrilaZo.Interf02;
using PrilaZo.InterfSc;
using PrilaZo.Sound01;
using PrilaZo.TZones;
using PrilaZo.Uni.AlarmBeeps;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another, so this test never starts a
    /// main form while another class in the MainForm collection does.
    /// </summary>
    [Collection("MainForm")]
    public class SoundChainTests
    {
        /// <summary>
        /// Instance members only, which covers notifyIcon1, selectedSingleClock, contextMenu,
        /// miAlarms and the protected ContextMenu.OnPopup.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Compares icons by value: two Icon objects with the same saved bytes give the same Base64
        /// string, so recorded icons can be checked against the normal one with plain string
        /// equality.
        /// </summary>
        static string IconBytes(Icon icon)
        {
            MemoryStream ms = new MemoryStream();
            icon.Save(ms);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Sorted by full path, then reduced to the third dash-separated part of the bare name, so
        /// a file named a-b-speech.wav gives "speech"; a name with fewer than two dashes throws
        /// IndexOutOfRangeException.
        /// </summary>
        static string[] Kinds(string folder)
        {
            return Directory.GetFiles(folder).OrderBy(f => f).Select(f => Path.GetFileNameWithoutExtension(f).Split('-')[2]).ToArray();
        }

        // An alarm set for the place's present time rings at the program's next clock tick: the
        // shipped wv01.wav as often as set, then the speech, then the pause, and round again; each
        // end of a sound comes back from the stand-in to MainForm.WndProc. The tray icon blinks
        // and the clock flashes meanwhile. Stopping the alarm from the clock's menu
        // ends sound, blinking and flashing.
        [Fact]
        public void AnAlarmRingsThroughTheProgramsSoundChainUntilItIsStopped()
        {
            // A new GUID per run, so files left by another run can never be counted; the folder is
            // not created here, and the wait loop below checks that it exists before listing it.
            string folder = Path.Combine(Path.GetTempPath(), "wav-" + Guid.NewGuid().ToString("N"));
            // Set before the main form starts and cleared in finally, so later tests do not write
            // sounds into a deleted folder.
            Environment.SetEnvironmentVariable("STUBS_WAV_DIR", folder);
            string configDir;
            // Autostart leaves the clocks hidden and the tray icon showing, as StartupTests
            // checks.
            MainForm mainForm = StartupTests.StartMainForm(true, out configDir);
            List<string> trayIcons = new List<string>();
            NotifyIcon tray = (NotifyIcon)typeof(MainForm).GetField("notifyIcon1", Private).GetValue(mainForm);
            // Ignores its on/off argument and records the tray icon at every blink call, so both
            // blink phases end up in the list.
            AlarmBeep.DelAlarmBlink blink = on => trayIcons.Add(IconBytes(tray.Icon));
            AlarmBeep.evAlarmBlink += blink;
            try
            {
                // Taken before any alarm, so it is the icon the blinking must leave and come back
                // to.
                string normalIcon = IconBytes(tray.Icon);
                SoundDescriptor sound = AlarmSoundManager.s_alarmSoundManager.SoundDescriptor;
                // Two beeps give the two "play" entries before the speech; a pause of 1 lets the
                // next round's first play arrive well inside the 20-second wait.
                sound.BeepCount = 2;
                sound.SingleAlarmPauseTime = 1;
                ISingleClock sc = ((IMain)StartupTests.GraphicClock(mainForm)).CombinedClock.ScManager[0];
                // A zone 9 hours ahead of UTC with no daylight period and zero correction, so the
                // clock's time is UTC plus 9 hours on any machine.
                sc.LocationData = new LocationData("Asia", "Japan", "Tokyo", "", new TZone("Tokyo", "Tokyo", null, TimeSpan.FromHours(9)), false, TimeSpan.Zero);
                DateTime now = sc.WorldTime.Time;
                // Milliseconds are dropped, so the alarm time is the current whole second, already
                // reached, and the next tick raises it.
                ITimerTime alarm = sc.ScTimer.AddTime(new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second), TimerTimeTypes.SingleTime, "Call Mr. Smith");
                alarm.On = true;

                // Collected over the whole wait because ShowAlarm turns on and off with the
                // flashing; a single read after the loop could land on an off phase.
                bool flashed = false;
                Stopwatch watch = Stopwatch.StartNew();
                // Ends at four files or after 20 seconds; a timeout throws nothing here, and the
                // asserts below fail instead.
                while ((!Directory.Exists(folder) || Directory.GetFiles(folder).Length < 4) && watch.ElapsedMilliseconds < 20000)
                {
                    Application.DoEvents();
                    flashed |= sc.GridData.Location.ShowAlarm;
                }
                Assert.True(alarm.Raised);
                // BeepCount 2 gives play, play, then the speech, then the first play of the next
                // round after the pause.
                Assert.Equal(new[] { "play", "play", "speech", "play" }, Kinds(folder).Take(4));
                // The first file played must equal wv01.wav from the test's working directory,
                // byte for byte.
                Assert.Equal(File.ReadAllBytes("wv01.wav"), File.ReadAllBytes(Directory.GetFiles(folder).OrderBy(f => f).First()));
                Assert.Contains(trayIcons, i => i != normalIcon);
                Assert.True(flashed);

                // The clock's menu, opened over the ringing clock, offers to stop it.
                WorldClockForm clock = StartupTests.GraphicClock(mainForm);
                // The menu acts on the selected single clock, so the ringing one is set as if the
                // menu had been opened over it.
                typeof(ClockBaseForm).GetField("selectedSingleClock", Private).SetValue(clock, sc);
                // OnPopup is protected; invoking it builds the menu entries as a real popup would,
                // including the stop entry for the raised alarm.
                typeof(ContextMenu).GetMethod("OnPopup", Private).Invoke(typeof(ClockBaseForm).GetField("contextMenu", Private).GetValue(clock), new object[] { EventArgs.Empty });
                MenuItem stop = ((MenuItem)typeof(ClockBaseForm).GetField("miAlarms", Private).GetValue(clock)).MenuItems[0];
                // The entry text is "Stop Alarm : " followed by the alarm's message.
                Assert.Equal("Stop Alarm : Call Mr. Smith", stop.Text);
                Assert.True(stop.Enabled);
                stop.PerformClick();
                // The first 1.5 seconds let a sound already under way finish before counting; the
                // further 2 seconds must add no file, which is longer than one pause, so a chain
                // that was only pausing between rounds would have written again.
                watch.Restart();
                while (watch.ElapsedMilliseconds < 1500) Application.DoEvents();
                int played = Directory.GetFiles(folder).Length;
                watch.Restart();
                while (watch.ElapsedMilliseconds < 2000) Application.DoEvents();
                Assert.Equal(played, Directory.GetFiles(folder).Length);
                // The last blink recorded after stopping must put the normal icon back.
                Assert.Equal(normalIcon, trayIcons[trayIcons.Count - 1]);
                Assert.False(sc.GridData.Location.ShowAlarm);
            }
            finally
            {
                // The event is static, so without this the handler would keep this list and tray
                // icon alive and keep recording in later tests.
                AlarmBeep.evAlarmBlink -= blink;
                StartupTests.EndMainForm(mainForm, configDir);
                Environment.SetEnvironmentVariable("STUBS_WAV_DIR", null);
                // The folder exists only if at least one sound was written.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
