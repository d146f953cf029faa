/*
 * Read access to material names: count, lookup by position and enumeration.
 */
namespace  PrilaZo.CaseDataSelComp01
{
	public interface ICaseDataMaterialStrings
	{
		int Count {get;}
		string this[int index] {get;}
		System.Collections.IEnumerator GetEnumerator();

	}
}
