/*
 * Pairs a region name, fixed at construction, with an initially empty CountryCollection that
 * callers fill through Countries.
 */
namespace PrilaZo.LocationDbComp01 {
public class RegionCountries {
	string         region;
	CountryCollection  countries;

	internal RegionCountries(string region) {
		this.region     = region;
		this.countries = new CountryCollection();
	}

	public string Region {
		get {
			return region;
		}
	}

	public CountryCollection Countries {
		get {
			return countries;
		}
	}

}//class

}//namespace
