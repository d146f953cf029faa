/*
 * Drives a Tokyo clock by hand through each alarm type and checks when the alarm raises. A local
 * function ticks the clock to a given place time and reads Raised. When Raised is set, it clears
 * the flag, switches the entry back on and stops the alarm, so each probe starts from a stopped
 * alarm.
 */
using System;
using System.Windows.Forms;
using CppSpeechComp01_iop;
using PrilaZo.CombinedClocks;
using PrilaZo.Interf02;
using PrilaZo.ScTimerComp01;
using PrilaZo.InterfSc;
using PrilaZo.Sound01;
using PrilaZo.TZones;
using PrilaZo.Uni;
using Xunit;

namespace WorldClock.Tests
{
    public class AlarmWindowTests
    {
        // The alarm times are Tokyo's (UTC+9, no daylight saving); 10 March 2021 is a Wednesday.
        static readonly DateTime At = new DateTime(2021, 3, 10, 9, 15, 0);

        // Each alarm type fires when the place's time enters [t, t + 30 s) once per entry, not for a
        // time that differs in a field the type compares, again when its period comes round, and
        // never while it is switched off.
        [Theory]
        [InlineData(TimerTimeTypes.SingleTime, "2021-03-11 09:15:00", null)]
        [InlineData(TimerTimeTypes.HourLy, "2021-03-10 09:45:00", "2021-03-11 13:15:10")]
        [InlineData(TimerTimeTypes.Dayly, "2021-03-10 10:15:00", "2021-04-20 09:15:10")]
        [InlineData(TimerTimeTypes.Weekly, "2021-03-11 09:15:00", "2021-03-17 09:15:10")]
        [InlineData(TimerTimeTypes.Monthly, "2021-03-11 09:15:00", "2021-05-10 09:15:10")]
        [InlineData(TimerTimeTypes.Yearly, "2021-04-10 09:15:00", "2024-03-10 09:15:10")]
        public void AlarmFiresOnceWhenThePlacesTimeEntersItsWindow(TimerTimeTypes type, string other, string again)
        {
            // Sound is switched off so raised alarms stay silent during the test.
            SoundDescriptor silent = new SoundDescriptor();
            silent.SoundOn = false;
            ISpeechCls speech;
            AlarmSoundManager.InitSound(new Control(), silent, out speech);
            using (CombinedClock cc = new CombinedClock())
            {
                // With the clock timer stopped, only the TickDateTime calls below move the clock.
                cc.TimerClock.Stop();
                ISingleClock sc = cc.ScManager.AddClock("Tokyo", SingleClockTypes.main);
                sc.LocationData = new LocationData("Asia", "Japan", "Tokyo", "", new TZone("Tokyo", "Tokyo", null, TimeSpan.FromHours(9)), false, TimeSpan.Zero);
                ITimerTime alarm = sc.ScTimer.AddTime(At, type, "ring");
                // A second entry with the same time that is never switched on; it must not raise.
                ITimerTime off = sc.ScTimer.AddTime(At, type, "off");
                alarm.On = true;
                Func<DateTime, bool> fires = placeTime =>
                {
                    // Place time minus the 9 h Tokyo offset is the UTC time the clock ticks to.
                    sc.TickDateTime(placeTime.AddHours(-9), TickType.all);
                    bool raised = alarm.Raised;
                    if (raised)
                    {
                        alarm.Raised = false;
                        // On is set again because a one-time entry is switched off when its Raised
                        // flag is cleared.
                        alarm.On = true;
                        sc.StopAlarm(alarm);
                    }
                    return raised;
                };

                Assert.False(fires(At.AddSeconds(-1)));
                Assert.True(fires(At));
                // 09:15:29 is still inside the window the alarm already fired for, so it does not
                // raise again and AlarmTriggered stays set; 09:15:30 is past the window and clears
                // it.
                Assert.False(fires(At.AddSeconds(29)));
                Assert.True(((TimerTime)alarm).AlarmTriggered);
                Assert.False(fires(At.AddSeconds(30)));
                Assert.False(((TimerTime)alarm).AlarmTriggered);
                Assert.False(fires(DateTime.Parse(other)));
                // SingleTime has no repeat, so its row passes null.
                if (again != null)
                    Assert.True(fires(DateTime.Parse(again)));
                Assert.False(off.Raised);
            }
        }
    }
}
