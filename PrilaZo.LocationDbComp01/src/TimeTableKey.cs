/*
 * Hashtable key made of region, country and location strings, compared by value so that equal
 * triples find the same entry.
 */
using System;

namespace PrilaZo.LocationDbComp01 {

	/// <summary>
	/// Key of the hashtable
	/// </summary>
	[Serializable]
	public class TimeTableKey {
		private string region;
		private string country;
		private string location;

		public TimeTableKey(string region, string country, string location) {
			this.region = region; this.country = country; this.location = location;
		}
		/// <summary>
		/// XOR ignores field order, so swapped values share a hash, and Equals tells them apart.
		/// All three fields must be non-null.
		/// </summary>
		public override int GetHashCode() {
			return region.GetHashCode() ^ country.GetHashCode() ^ location.GetHashCode();
		}
		/// <summary>
		/// All three strings must match exactly; a non-key argument fails the cast.
		/// </summary>
		public override bool Equals(object obj) {
			TimeTableKey ttk = (TimeTableKey)obj;
			return ttk.region.Equals(region) && ttk.country.Equals(country) && ttk.location.Equals(location);
		}
		public string Region { get { return region; } }
		public string Country { get { return country; } }
		public string Location { get { return location; } }
	}
}
