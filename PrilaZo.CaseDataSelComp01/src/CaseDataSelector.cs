/*
 * Creates the catalogue once per instance and exposes its list only through ICaseDataDescriptors.
 */
namespace PrilaZo.CaseDataSelComp01
{
	public class CaseDataSelector
	{
		CaseDataDefinitions cdd;
		public CaseDataSelector ()
		{
			cdd = new CaseDataDefinitions();
		}

		public ICaseDataDescriptors CaseDataDescriptors {
			get{return cdd.caseDataDescriptors;}
		}

	}
}
