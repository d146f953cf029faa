/*
 * Read access to descriptors: count, lookup by position or name, and enumeration.
 */
namespace  PrilaZo.CaseDataSelComp01
{
	public interface ICaseDataDescriptors
	{
		int Count {get;}
		CaseDataDescriptor this[int index] {get;}
		CaseDataDescriptor this[string name] {get;}
		System.Collections.IEnumerator GetEnumerator();
	}
}
