using System;

using PrilaZo.TZones;

namespace PrilaZo.LocationDbComp01 {
[Serializable()]	
public class LocationDb {
	TZoneCollection    timeZoneCollection ;
	TimeTable          timeTable ;

	public LocationDb(TZoneCollection timeZoneCollection,TimeTable timeTable) {
		this.timeZoneCollection = timeZoneCollection;
		this.timeTable          = timeTable;
	}
/// <summary>
/// Returns the location data for the specified key.
/// </summary>
public LocationData LocationData(TimeTableKey key) {
	// Throws for a key not in the table, and when no TZone carries the entry's zone name.
	TimeTableValue val = timeTable[key];
	if ( val==null ) throw new ApplicationException("LocationDb : LocationData() : TimeTableKey not valid, not found in table");
	TZone timeZone = null;
	// The loop does not stop at a match, so the last TZone with that name wins.
	foreach(TZone tzone in timeZoneCollection) {
		if ( tzone.Name == val.TZoneName ) timeZone=tzone;
	}
	if ( timeZone == null ) throw new ApplicationException("LocationDb : LocationData() : used TimeZoneName does not exist");
	return new LocationData(key.Region , key.Country, key.Location , val.ShortLocationName , timeZone,val.OwnDefinedLocation,val.TimeCorrectionOffset);
}
/// <summary>
/// Checks the database completly if all were valid.
/// </summary>
public void CheckDb() {
	// Builds every entry only for its checks. The first invalid entry throws.
	foreach(TimeTableKey key in timeTable.Keys) {
		LocationData dum= LocationData(key);
	}
}
/// <summary>
/// Returns all defined timezones.
/// </summary>
public TimeTable TimeTable {
	get {
		return timeTable;
	}
}

}
}
