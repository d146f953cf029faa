/*
 * Exercises the alarm entries of ScTimer and the shared AlarmBeep blinker. The first test switches
 * two entries on and raises them. It checks that clearing Raised turns the one-time entry off
 * while the daily one stays on, then round-trips the timer through BinaryFormatter and checks
 * which flags survive. The second test starts two beeps and pumps the message loop to collect
 * blink events. It checks that blinking ends only at the second StopBeep and that a further
 * StopBeep raises nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using PrilaZo.Interf02;
using PrilaZo.ScTimerComp01;
using PrilaZo.Uni.AlarmBeeps;
using Xunit;

namespace WorldClock.Tests
{
    public class AlarmTests
    {
        [Fact]
        public void StoppingAOneTimeAlarmSwitchesItOffAndSavingDropsRuntimeFlags()
        {
            ScTimer timer = new ScTimer();
            ITimerTime once = timer.AddTime(new DateTime(2020, 5, 1, 9, 0, 0), TimerTimeTypes.SingleTime, "once");
            ITimerTime daily = timer.AddTime(new DateTime(2020, 5, 1, 9, 0, 0), TimerTimeTypes.Dayly, "daily");
            once.On = true;
            daily.On = true;
            once.Raised = true;
            daily.Raised = true;
            // TempBlocked is set here only so the load below can show that it is not kept.
            daily.TempBlocked = true;
            // Clearing Raised on the one-time entry is what switches it off; the daily entry keeps
            // Raised and On.
            once.Raised = false;

            Assert.False(once.On);
            Assert.True(daily.On);

            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, timer);
            ms.Position = 0;
            List<ITimerTime> loaded = new List<ITimerTime>();
            foreach (ITimerTime t in (IScTimer)new BinaryFormatter().Deserialize(ms)) loaded.Add(t);

            Assert.Equal(2, loaded.Count);
            // Entries load in the order they were added, so index 1 is the daily entry.
            Assert.Equal(TimerTimeTypes.Dayly, loaded[1].TimeType);
            Assert.True(loaded[1].On);
            // On survives the round trip, while Raised and TempBlocked come back false.
            Assert.False(loaded[1].Raised);
            Assert.False(loaded[1].TempBlocked);
        }

        [Fact]
        public void AlarmIndicatorBlinksUntilTheLastRingingClockStops()
        {
            List<bool> seen = new List<bool>();
            AlarmBeep.DelAlarmBlink h = on => seen.Add(on);
            // evAlarmBlink is static, so the handler is removed in finally to keep it from
            // collecting blinks raised by later tests.
            AlarmBeep.evAlarmBlink += h;
            try
            {
                AlarmBeep.alarmBeep.StartBeep();
                AlarmBeep.alarmBeep.StartBeep();
                DateTime until = DateTime.Now.AddSeconds(5);
                while (seen.Count < 3 && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(new[] { true, false, true }, seen.GetRange(0, Math.Min(3, seen.Count)));

                // One StopBeep for two StartBeeps leaves a clock ringing, so blinking goes on.
                AlarmBeep.alarmBeep.StopBeep();
                seen.Clear();
                until = DateTime.Now.AddSeconds(2);
                while (seen.Count < 1 && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.NotEmpty(seen);

                AlarmBeep.alarmBeep.StopBeep();
                Assert.False(seen[seen.Count - 1]);
                int count = seen.Count;
                AlarmBeep.alarmBeep.StopBeep();
                until = DateTime.Now.AddSeconds(1);
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(count, seen.Count);
            }
            finally
            {
                AlarmBeep.evAlarmBlink -= h;
            }
        }
    }
}
