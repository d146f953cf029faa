/*
 * Builds a location database from two zones and four places, round-trips it through
 * BinaryFormatter, and checks the loaded copy. The checks cover place lookups with zone,
 * own-defined offset and short name, per-country location lists, region count, missing keys, and
 * CheckDb on a place whose zone is absent.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PrilaZo.LocationDbComp01;
using PrilaZo.TZones;
using Xunit;

namespace WorldClock.Tests
{
    public class LocationDbTests
    {
        [Fact]
        public void SavedDbLoadsWithItsPlacesAndZones()
        {
            TZoneCollection zones = new TZoneCollection();
            zones.Add(new TZone("CET", "W. Europe", null, TimeSpan.FromHours(1)));
            zones.Add(new TZone("EST", "Eastern", null, TimeSpan.FromHours(-5)));
            TimeTable table = new TimeTable();
            table.Add(new TimeTableKey("Europe", "Germany", "Berlin"), new TimeTableValue("BER", "CET"));
            // Munich is own-defined with 30 extra minutes: 12:00 UTC plus 1 h for CET plus 30 min
            // gives 13:30.
            table.Add(new TimeTableKey("Europe", "Germany", "Munich"), new TimeTableValue("", "CET", true, TimeSpan.FromMinutes(30)));
            table.Add(new TimeTableKey("America", "USA", "New York"), new TimeTableValue("NY", "EST"));
            // JST is not in the zone collection, which CheckDb reports below.
            table.Add(new TimeTableKey("Asia", "Japan", "Tokyo"), new TimeTableValue("", "JST"));

            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new LocationDb(zones, table));
            ms.Position = 0;
            LocationDb db = (LocationDb)new BinaryFormatter().Deserialize(ms);

            LocationData munich = db.LocationData(new TimeTableKey("Europe", "Germany", "Munich"));
            Assert.Equal("CET", munich.TimeZone.Name);
            Assert.True(munich.OwnDefinedLocation);
            Assert.Equal(new DateTime(2020, 1, 1, 13, 30, 0), munich.FromUtc(new DateTime(2020, 1, 1, 12, 0, 0)));
            Assert.Equal("NY", db.LocationData(new TimeTableKey("America", "USA", "New York")).ShortLocationName);

            string[] german = db.TimeTable.Locations("Europe", "Germany");
            Array.Sort(german);
            Assert.Equal(new[] { "Berlin", "Munich" }, german);
            // Country names are matched case-sensitively.
            Assert.Empty(db.TimeTable.Locations("Europe", "germany"));
            // Three regions: Europe, America and Asia.
            Assert.Equal(3, db.TimeTable.Regions.Count);
            // A missing key reads as null from the table but makes LocationData throw.
            Assert.Null(db.TimeTable[new TimeTableKey("Asia", "Japan", "Osaka")]);
            Assert.Throws<ApplicationException>(() => db.LocationData(new TimeTableKey("Asia", "Japan", "Osaka")));
            // Tokyo names a zone the db doesn't have.
            Assert.Throws<ApplicationException>(() => db.CheckDb());
        }
    }
}
