/*
 * Checks that the list clock window, closed through the main form and shown again by the same
 * MultiClockManager, gets back its clocks with their places, time zones, 24-hour setting and
 * alarm, and its window position. It also checks that a data file holding a foreign serialized
 * type makes Init throw.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PrilaZo.Interf02;
using PrilaZo.InterfSc;
using PrilaZo.TZones;
using PrilaZo.Uni;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class PersistenceTests
    {
        // +1 h, daylight +1 h from the last Sunday of March 02:00 to the last Sunday of October 03:00.
        static LocationData Berlin()
        {
            TZone tz = new TZone("Berlin", "W. Europe", new DaylightPeriod("CEST",
                new DaylightTimeData(3, 0, 5, new DateTime(1, 1, 1, 2, 0, 0)),
                new DaylightTimeData(10, 0, 5, new DateTime(1, 1, 1, 3, 0, 0)),
                TimeSpan.FromHours(1)), TimeSpan.FromHours(1));
            return new LocationData("Europe", "Germany", "Berlin", "", tz, false, TimeSpan.Zero);
        }

        static ListClockForm ShowListClock(MultiClockManager mcm)
        {
            // ShowClockModel is private and overloaded, so the overload that takes a ClockModels
            // is chosen by its parameter types.
            typeof(MultiClockManager).GetMethod("ShowClockModel", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ClockModels) }, null).Invoke(mcm, new object[] { ClockModels.ListMode });
            ListClockTests.Wait(200);
            return (ListClockForm)ListClockTests.Field(mcm, "listClock");
        }

        [Fact]
        public void ListClockWindowGetsItsClocksPlacesHoursAlarmAndPositionBackAtTheNextStart()
        {
            MainDoc mainDoc = new MainDoc();
            MultiClockManager mcm = ListClockTests.NewClockManager(mainDoc);
            ListClockForm first = ShowListClock(mcm);
            IScManager scm = first.CombinedClock.ScManager;
            // The first clock gets Tokyo and a second text clock gets Berlin, so the restored list
            // can be checked clock by clock and in order.
            scm[0].LocationData = ListClockTests.Tokyo();
            ISingleClock berlin = scm.AddClock("Berlin", SingleClockTypes.text);
            berlin.LocationData = Berlin();
            berlin.ScProp.Clock24 = true;
            // One daily alarm on the second clock only; after reloading, the first clock must have
            // none and the second exactly one.
            berlin.ScTimer.AddTime(new DateTime(2020, 1, 1, 7, 30, 0), TimerTimeTypes.Dayly, "standup");
            // The window is moved before it closes so the restored Location shows the saved
            // position and not a default.
            first.Location = new Point(123, 77);
            ListClockTests.Wait(200);
            ((IMainForm)ListClockTests.Field(mcm, "mainForm")).CloseListClock(true);

            ListClockForm second = ShowListClock(mcm);
            try
            {
                scm = second.CombinedClock.ScManager;
                Assert.Equal(2, scm.Count);
                Assert.Equal("Tokyo", scm[0].LocationData.Location);
                // The +9 h offset must come back with Tokyo's reloaded location.
                Assert.Equal(TimeSpan.FromHours(9), scm[0].GridData.UtcOffset.Value);
                Assert.False(scm[0].ScProp.Clock24);
                Assert.Equal("Berlin", scm[1].ScProp.ClockName);
                Assert.Equal("CEST", scm[1].LocationData.TimeZone.DaylightPeriod.Name);
                Assert.True(scm[1].ScProp.Clock24);
                ITimerTime alarm = scm[1].ScTimer.Cast<ITimerTime>().Single();
                Assert.Equal(new DateTime(2020, 1, 1, 7, 30, 0), alarm.DateTime);
                Assert.Equal(TimerTimeTypes.Dayly, alarm.TimeType);
                Assert.Equal("standup", alarm.Remark);
                Assert.Equal(0, scm[0].ScTimer.Count);
                Assert.Equal(new Point(123, 77), second.Location);
            }
            finally
            {
                ((IMainForm)ListClockTests.Field(mcm, "mainForm")).CloseListClock(true);
            }

            // A data file that holds a type the list clock doesn't store is refused before it is built.
            WorkFolder work = new WorkFolder();
            // The foreign file takes the list clock's data name, opdata_L.axp, in a fresh work
            // folder and holds a serialized Version.
            using (Stream s = File.Create(Path.Combine(work.Dir, "opdata_L.axp"))) new BinaryFormatter().Serialize(s, new Version(1, 0));
            ListClockForm third = new ListClockForm();
            // Init is called directly on a form that is never shown, so its throw reaches the
            // test.
            Assert.Throws<SerializationException>(() => third.Init(work, mainDoc, false, null, null, false, Utils01.undefinedPoint, false));
            third.Dispose();
            // Removes the fresh work folder along with the foreign file.
            Directory.Delete(work.Dir, true);
        }
    }
}
