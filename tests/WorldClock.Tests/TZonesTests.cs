/*
 * Checks the time-zone rules: when an EU-style daylight period switches in UTC, how LocationData
 * converts to and from UTC with daylight and a per-place correction, and how
 * TimeBase.LocalTimeUtcOffsetCorr moves every place except the local one. Zones are built by hand
 * from DaylightTimeData values that read as month, day of week, week of month (5 for the last) and
 * local switch time. All expected dates are worked out for the current year.
 */
using System;
using PrilaZo.TZones;
using Xunit;

namespace WorldClock.Tests
{
    public class TZonesTests
    {
        // The rules resolve in the current year, so the expected dates are worked out for it.
        static DateTime LastSunday(int year, int month)
        {
            // Starts on the month's last day and steps back to a Sunday: a March that ends on a
            // Tuesday the 31st gives the 29th.
            DateTime d = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            while (d.DayOfWeek != DayOfWeek.Sunday) d = d.AddDays(-1);
            return d;
        }

        // EU: +1 h, last Sunday of March 02:00 to last Sunday of October 03:00.
        static TZone Berlin()
        {
            // The standard offset is the last argument (+1 h); the daylight period adds another
            // hour on top of it.
            return new TZone("Berlin", "W. Europe", new DaylightPeriod("CEST",
                new DaylightTimeData(3, 0, 5, new DateTime(1, 1, 1, 2, 0, 0)),
                new DaylightTimeData(10, 0, 5, new DateTime(1, 1, 1, 3, 0, 0)),
                TimeSpan.FromHours(1)), TimeSpan.FromHours(1));
        }

        // +10 h, first Sunday of October 02:00 to first Sunday of April 03:00 (wraps over New Year), +0:30 correction.
        static LocationData Sydney()
        {
            TZone tz = new TZone("Sydney", "AUS Eastern", new DaylightPeriod("AEDT",
                new DaylightTimeData(10, 0, 1, new DateTime(1, 1, 1, 2, 0, 0)),
                new DaylightTimeData(4, 0, 1, new DateTime(1, 1, 1, 3, 0, 0)),
                TimeSpan.FromHours(1)), TimeSpan.FromHours(10));
            // Besides zone and daylight, the 30-minute correction is added to every conversion, as
            // the Sydney expectations below show.
            return new LocationData("Australia", "Australia", "Sydney", "", tz, true, TimeSpan.FromMinutes(30));
        }

        [Fact]
        public void EuRuleSwitchesOnThisYearsLastSundaysInUtc()
        {
            int year = DateTime.Now.Year;
            TZone tz = Berlin();
            // 02:00 local at +1 h is 01:00 UTC, and the end at 03:00 local during daylight (+2 h)
            // is also 01:00 UTC, so both switches fall at 01:00 UTC.
            DateTime startUtc = LastSunday(year, 3).AddHours(1);
            DateTime endUtc = LastSunday(year, 10).AddHours(1);

            // DayLightSaveTimeStart is kept in local time, 02:00, not in UTC.
            Assert.Equal(LastSunday(year, 3).AddHours(2), tz.DaylightPeriod.DayLightSaveTimeStart);
            // With true, the times passed are taken as UTC; daylight begins exactly at the UTC
            // start and is already off at the UTC end.
            Assert.False(tz.IsDaylightSavingTime(startUtc.AddMinutes(-1), true));
            Assert.True(tz.IsDaylightSavingTime(startUtc, true));
            Assert.True(tz.IsDaylightSavingTime(endUtc.AddMinutes(-1), true));
            Assert.False(tz.IsDaylightSavingTime(endUtc, true));
        }

        [Fact]
        public void PlacesConvertWithDaylightAndCorrection()
        {
            int year = DateTime.Now.Year;
            LocationData berlin = new LocationData("Europe", "Germany", "Berlin", "", Berlin(), false, TimeSpan.Zero);
            LocationData sydney = Sydney();

            // July: 12:00 UTC plus 1 h plus 1 h daylight gives 14:00; January has no daylight, so
            // 12:00 gives 13:00; ToUtc takes July 14:00 back to 12:00.
            Assert.Equal(new DateTime(year, 7, 1, 14, 0, 0), berlin.FromUtc(new DateTime(year, 7, 1, 12, 0, 0)));
            Assert.Equal(new DateTime(year, 1, 1, 13, 0, 0), berlin.FromUtc(new DateTime(year, 1, 1, 12, 0, 0)));
            Assert.Equal(new DateTime(year, 7, 1, 12, 0, 0), berlin.ToUtc(new DateTime(year, 7, 1, 14, 0, 0)));
            // Sydney's daylight runs over New Year, so on January 1 midnight UTC gives 0 + 10 + 1
            // + 0:30 = 11:30; in July there is no daylight, which gives 10:30.
            Assert.Equal(new DateTime(year, 1, 1, 11, 30, 0), sydney.FromUtc(new DateTime(year, 1, 1, 0, 0, 0)));
            Assert.Equal(new DateTime(year, 7, 1, 10, 30, 0), sydney.FromUtc(new DateTime(year, 7, 1, 0, 0, 0)));
        }

        [Fact]
        public void FreshLocalPlaceFollowsTheTimeBaseCorrection()
        {
            // A static value, saved here and restored in finally, so later tests see the value
            // they expect.
            double before = TimeBase.LocalTimeUtcOffsetCorr;
            try
            {
                // A correction of -2.25 hours should move every other place by 2 h 15 min, which
                // is 135 minutes.
                TimeBase.LocalTimeUtcOffsetCorr = -2.25;
                // A place made with the default constructor is the local place.
                LocationData local = new LocationData();

                Assert.Equal("Local", local.Location);
                // The local clock still shows the machine's time; every other place moves by the correction.
                Assert.InRange((local.FromUtc(TimeBase.UtcNow) - DateTime.Now).TotalSeconds, -2, 2);
                // The two UtcNow reads are taken a moment apart, so 134 to 136 minutes is accepted
                // around the expected 135.
                Assert.InRange((Sydney().FromUtc(TimeBase.UtcNow) - Sydney().FromUtc(DateTime.UtcNow)).TotalMinutes, 134, 136);
            }
            finally
            {
                TimeBase.LocalTimeUtcOffsetCorr = before;
            }
        }
    }
}
