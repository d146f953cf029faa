/*
 * Keeps three ordered lists of LocationData, one per LocationMenuId, and turns them into Windows
 * Forms menu entries that carry their LocationData. A location sits in at most one list through
 * Add, which refuses any entry already found in any of the three. UpdateData and UpdateDataRename
 * bring the lists into line with a LocationDb after its time table changes, replacing entries at
 * their own positions with fresh copies so menu order is kept, and they raise evUpdateGui as Add
 * does; ExChangeItems, RemoveItems and MoveTo change lists without raising it. Only the three
 * lists take part in serialization.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaZo.TZones;

namespace PrilaZo.LocationDbComp01.LocationMenu {

/// <summary>
/// A menu entry that carries the LocationData it stands for, so one shared Click handler can read
/// the location from the sender.
/// </summary>
public class LocationMenuItem : MenuItem {
	LocationData locationData;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public LocationMenuItem() {
		InitializeComponent();
	}

	public LocationMenuItem(string text) : base(text) {
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		// The container is released only on an explicit dispose; a finalizer call goes straight to
		// the base class.
		if( disposing ) {
			if(components != null) {
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
	}
	#endregion

//-----------------------
public LocationData LocationData {
	set {
		locationData = value;
	}
	
	get {
		return locationData;
	}
}

}//class

[Serializable()]
public class LocationMenuManager : System.Runtime.Serialization.ISerializable {

/// <summary>
/// Each list belongs to one LocationMenuId; GetLocDatas and MenuKeys map menu01, menu02 and menu03
/// to these three fields.
/// </summary>
LocationDataCollection locationDatasMenu01;
LocationDataCollection locationDatasMenu02;
LocationDataCollection locationDatasMenu03;

/// <summary>
/// Fired when MenuItems in Manager has been changed.
/// </summary>
public EventHandler evUpdateGui = null ;

public LocationMenuManager() {
	locationDatasMenu01 = new LocationDataCollection();
	locationDatasMenu02 = new LocationDataCollection();
	locationDatasMenu03 = new LocationDataCollection();
}

//-------------------------------------------------
bool Exist(LocationData locData) {
	// Find returns -1 when a list has no match, so the entry counts as existing if any of the
	// three lists returns another value.
	if ( (-1 != locationDatasMenu01.Find(locData)) ||
		 (-1 != locationDatasMenu02.Find(locData)) ||
		 (-1 != locationDatasMenu03.Find(locData))
	   ) {
	  return true;
	}
	return false;
}
//-------------------------------------------------
///<summary>
///Returns false if element do already exist.
///</summary>
///<returns>False if element do already exist</returns>
public bool Add(LocationMenuId menuId, LocationData locationData) {
	// A duplicate is refused before anything changes, and no event is raised for it.
	if ( Exist(locationData) ) return false;

	switch(menuId) {
	case LocationMenuId.menu01:
		locationDatasMenu01.Add(locationData);
		break;
	case LocationMenuId.menu02:
		locationDatasMenu02.Add(locationData);
		break;
	case LocationMenuId.menu03:
		locationDatasMenu03.Add(locationData);
		break;
	}
//--------
	if ( evUpdateGui != null ) evUpdateGui(this,EventArgs.Empty);
	return true;
}
//-------------------------------------------------
LocationDataCollection GetLocDatas(LocationMenuId locationMenuId) {
	// Stays null for any value other than the three menu ids.
	LocationDataCollection locationDatas = null ;

	switch(locationMenuId) {
		case LocationMenuId.menu01:
			locationDatas = locationDatasMenu01;
			break;
		case LocationMenuId.menu02:
			locationDatas = locationDatasMenu02;
			break;
		case LocationMenuId.menu03:
			locationDatas = locationDatasMenu03;
			break;
	}
	return locationDatas;
}

///<summary>
///Exchanges the locations in one menu.         
///</summary>
public void ExChangeItems(LocationMenuId locationMenuId,TimeTableKey key01,TimeTableKey key02) {
	LocationDataCollection locationDatas = GetLocDatas(locationMenuId);
	// Both entries are looked up by region, country and location in the chosen menu only, before
	// the swap.
	LocationData locData01 = locationDatas.FindObj(key01.Region , key01.Country , key01.Location);
	LocationData locData02 = locationDatas.FindObj(key02.Region , key02.Country , key02.Location);

	locationDatas.ExchangeItems(locData01,locData02);
}
///<summary>
///Removes some location in one menu.         
///</summary>
public void RemoveItems(LocationMenuId locationMenuId,TimeTableKey[] keys) {
	LocationDataCollection locationDatas = GetLocDatas(locationMenuId);
	LocationData[] removeLocData = new LocationData[keys.Length] ;

	int i=0;
	foreach(TimeTableKey key in keys) {
		removeLocData[i++] = locationDatas.FindObj(key.Region , key.Country , key.Location);
	}
	// Every key is looked up and checked before RemoveDatas runs, so one unknown key throws with
	// the menu unchanged; an empty keys array removes nothing.
	foreach( object o in removeLocData) {
		if ( o==null ) throw new ApplicationException("LocationMenuManager : RemoveItems() : Try to remove objects which not exist");
	}

	locationDatas.RemoveDatas(removeLocData);
}
///<summary>
///Move timezones from one menu to another.         
///</summary>
public void MoveTo(LocationMenuId menuIdDelete,LocationMenuId menuIdAdd , TimeTableKey[] keys) {

	LocationDataCollection locationDatasDel = GetLocDatas(menuIdDelete);
	LocationDataCollection locationDatasAdd = GetLocDatas(menuIdAdd);
	LocationData[] moveLocData = new LocationData[keys.Length] ;

	int i=0;
	foreach(TimeTableKey key in keys) {
		moveLocData[i++] = locationDatasDel.FindObj(key.Region , key.Country , key.Location);
	}
	foreach( object o in moveLocData) {
		if ( o==null ) throw new ApplicationException("LocationMenuManager : MoveTo() : Try to Move objects which not exist");
	}

	// Removal runs before AddRange, and the moved entries go to the end of the target list; with
	// the same menu id on both sides they simply move to its end. Because they leave the source
	// first, each location still sits in one list.
	locationDatasDel.RemoveDatas(moveLocData);
	locationDatasAdd.AddRange(moveLocData);
}
//------------
///<summary>
///Sets a menu-object's items . The function checks the locationData.ShortLocationName to be zero lenght , and takes locationData.Location if so.          
///</summary>
///<para> NOTE : 2.Dec.2005:  !!!The SubItems of the specified menuitem <>mi</> should be 'Cleared' before it is called.</para>
public void SetMenuItems(LocationMenuId menuId,MenuItem mi,EventHandler evH) {
	LocationDataCollection locationDatas = GetLocDatas(menuId);

	// An empty list still yields one disabled "Empty" entry, so the submenu is never blank.
	if ( locationDatas.Count == 0 ) {
		MenuItem dmi = new MenuItem("Empty");
		dmi.Enabled = false;
		mi.MenuItems.Add(dmi);
		return;
	}

	string sname;
	LocationMenuItem lmi;
	foreach( LocationData locationData in locationDatas ) {
		sname = locationData.ShortLocationName ;
		// A null or empty short name falls back to Location, e.g. ShortLocationName "" with
		// Location "Lisbon" labels the item "Lisbon".
		if ( sname == null || sname.Length == 0 ) sname = locationData.Location;

		lmi = new LocationMenuItem(sname );
		lmi.LocationData = locationData ;
		// Every item gets the same handler, which tells the items apart through the sender's
		// LocationData.
		lmi.Click += evH; 
		mi.MenuItems.Add(lmi);
	}
}  
//------------
public void UpdateData(LocationDb locationDb) {
	// Each per-list call raises evUpdateGui, so one UpdateData fires the event three times.
	UpdateData(locationDb,locationDatasMenu01);
	UpdateData(locationDb,locationDatasMenu02);
	UpdateData(locationDb,locationDatasMenu03);
}

//-----------------
//removes all not existing TimeTableKey-corresponding locationDatas in locationDatas
void UpdateData(LocationDb locationDb,LocationDataCollection locationDatas) {
	ArrayList listRemove = new ArrayList();
	ArrayList listReplace = new ArrayList();
	ArrayList listReplaceSource = new ArrayList();

TimeTableKey key ;
TimeTableValue val ;
LocationData locData;

	foreach(LocationData o in locationDatas) {
		// An entry whose region, country and location are all "Local" is not looked up in the time
		// table and stays as it is.
		if ( o.Region=="Local" && o.Country=="Local" && o.Location=="Local" ) continue;
		key = new TimeTableKey(o.Region , o.Country , o.Location);
		// A key missing from the table marks the entry for removal; a key that is present is
		// rebuilt through LocationDb.LocationData, which throws if its time zone name is unknown,
		// and the list is then unchanged because changes are applied only after this loop.
		val = locationDb.TimeTable[key] ;
		locData = null ;
		if ( val == null ) locData=null;
		else locData = locationDb.LocationData(key);
		if ( locData == null ) listRemove.Add(o);
		else {
			listReplace.Add(o);
			listReplaceSource.Add(locData);
		}
	}

	// Removals and replacements are gathered first and applied after the loop, so the list is not
	// altered while it is enumerated. Example: for [A, B, C] with B's key gone from the table, B
	// is removed to give [A, C], then A and C are replaced at positions 0 and 1.
	foreach(LocationData d in listRemove) {
		locationDatas.Remove(d);
	}

	 LocationDataCollection list = locationDatas;
	
	int i;LocationData locDataOld ;int posRem ;
	for( i=0 ; i<listReplace.Count ; i++) {
		locDataOld = (LocationData)listReplace[i] ;
		// Each old entry is replaced at its own index by a copy of the fresh data, so menu order
		// survives; an entry no longer found is skipped.
		posRem = list.IndexOf(locDataOld);
		if ( posRem == -1 ) continue;
		list.RemoveAt( posRem );
		list.Insert( posRem , ((LocationData)listReplaceSource[i]).Copy() );
	}

//--------
	if ( evUpdateGui != null ) evUpdateGui(this,EventArgs.Empty);
}

//-------
///<summary>
///Renames all TZones in all three managed Manager locationDataS.
///</summary>
public void UpdateDataRename(LocationDb locationDb,TimeTableKey keyOld,TimeTableKey keyNew) {
	UpdateDataRename(locationDb,keyOld,keyNew,locationDatasMenu01);
	UpdateDataRename(locationDb,keyOld,keyNew,locationDatasMenu02);
	UpdateDataRename(locationDb,keyOld,keyNew,locationDatasMenu03);
}

void UpdateDataRename(LocationDb locationDb,TimeTableKey keyOld,TimeTableKey keyNew,LocationDataCollection locationDatas) {

	// The new key is resolved before the list is touched, so a key missing from the table throws
	// with nothing changed; the lookup runs once for each of the three lists.
	LocationData locData = locationDb.LocationData(keyNew);

LocationDataCollection locList = new LocationDataCollection();
	//take all elements with corresponding keyOld
	foreach(LocationData o in locationDatas) {
		// An entry matches only when region, country and location all equal keyOld; "Local"
		// entries are skipped and never match.
		if ( o.Region=="Local" && o.Country=="Local" && o.Location=="Local" ) continue;
		if ( o.Region != keyOld.Region ) continue;
		if ( o.Country != keyOld.Country ) continue;
		if ( o.Location != keyOld.Location ) continue;
		locList.Add(o);
	}
//now replace them in managed locationDatas for ordered insertion (that the same order as locationDatas) 
	LocationDataCollection list = locationDatas;
	
	int i;LocationData locDataOld ;int pos ;
	// Each match is replaced at its own position by a separate Copy() result of the new data, and
	// the event below is raised even when nothing matched.
	for( i=0 ; i<locList.Count ; i++) {
		locDataOld = locList[i] ;
		pos = list.IndexOf(locDataOld);
		if ( pos == -1 ) continue;
		list.RemoveAt( pos );
		list.Insert( pos , locData.Copy() );
	}

//--------
	if ( evUpdateGui != null ) evUpdateGui(this,EventArgs.Empty);
}
//-------
public TimeTableKey[] MenuKeys(LocationMenuId locMenuId) {
	LocationDataCollection locationDatas = null ;

	switch(locMenuId) {
		case LocationMenuId.menu01:
				locationDatas = locationDatasMenu01;
			break;
		case LocationMenuId.menu02:
				locationDatas = locationDatasMenu02;
			break;
		case LocationMenuId.menu03:
				locationDatas = locationDatasMenu03;
			break;
	}

	// Keys follow list order, so the array lines up with the entries SetMenuItems builds for the
	// same menu id.
	TimeTableKey[] keys = new TimeTableKey[locationDatas.Count];

	int i=0 ;
	foreach(LocationData locData in locationDatas) {
		keys[i++] = new TimeTableKey(locData.Region , locData.Country , locData.Location);
	}

	return keys;
}

//-------
#region "Serialization"
public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	// Only the three lists are written, under names the protected constructor must read back
	// unchanged; evUpdateGui is not stored, so a deserialized manager has no handler until one is
	// attached again.
	info.AddValue("locationDatasMenu01",locationDatasMenu01);
	info.AddValue("locationDatasMenu02",locationDatasMenu02);
	info.AddValue("locationDatasMenu03",locationDatasMenu03);
}

protected LocationMenuManager(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context) {
	locationDatasMenu01 = (LocationDataCollection)info.GetValue("locationDatasMenu01",typeof(LocationDataCollection));
	locationDatasMenu02 = (LocationDataCollection)info.GetValue("locationDatasMenu02",typeof(LocationDataCollection));
	locationDatasMenu03 = (LocationDataCollection)info.GetValue("locationDatasMenu03",typeof(LocationDataCollection));
}
#endregion

}//class

}//Namespace
