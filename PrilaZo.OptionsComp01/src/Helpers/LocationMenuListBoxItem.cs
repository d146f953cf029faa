/*
 * Wraps a timetable key so a list shows only its location string, while the TimeTableKey property
 * returns the full key.
 */
using PrilaZo.LocationDbComp01;


namespace PrilaZo.OptionsComp01.Helpers
{
	internal class LocationMenuListBoxItem
	{
        private TimeTableKey key;

        public LocationMenuListBoxItem(TimeTableKey key)
        {
            this.key = key;
        }

        public override string ToString()
        {
            return key.Location;
        }

        public TimeTableKey TimeTableKey
        {
            get {return key;}
        }
	}
}
