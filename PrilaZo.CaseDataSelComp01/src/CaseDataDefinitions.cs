/*
 * Builds a fixed catalogue of case styles on construction: ConstructCases makes the list and adds
 * four descriptors, each pairing materials with data file names by insertion order, and callers
 * read the result through caseDataDescriptors.
 */
namespace PrilaZo.CaseDataSelComp01
{
    internal class CaseDataDefinitions
	{
		internal CaseDataDescriptorArrayList  caseDataDescriptors;

		internal CaseDataDefinitions()
		{
            ConstructCases();
	    }

		/// <summary>
		/// Each call replaces the list with a new one, so anyone holding the previous list keeps
		/// the old contents.
		/// </summary>
		internal void  ConstructCases()
		{
			caseDataDescriptors = new CaseDataDescriptorArrayList();
			
			CaseDataDescriptor	cdd;
			
			cdd = new CaseDataDescriptor("Clo1 Ca1 CaseData 01"); 
			cdd.AddMaterial("Alu  Clo1 Ca1 Cd1", "case01Alu.pd1");
			cdd.AddMaterial("Plastic Clo1 Ca1 Cd1", "case01Plastic.pd1");
			caseDataDescriptors.Add(cdd);
				
			cdd = new CaseDataDescriptor("Clo1 Ca1 CaseData 02");
			cdd.AddMaterial("Alu  Clo1 Ca1 Cd2", "case02Alu.pd1");
			cdd.AddMaterial("Plastic Clo1 Ca1 Cd2", "case02Plastic.pd1");
			caseDataDescriptors.Add(cdd);

			cdd = new CaseDataDescriptor("Clo1 Ca1 CaseData 03"); 
			cdd.AddMaterial("Alu  Clo1 Ca1 Cd3", "case03Alu.pd1"); 
			cdd.AddMaterial("Plastic Clo1 Ca1 Cd3", "case03Plastic.pd1");
			caseDataDescriptors.Add(cdd);
				
			cdd = new CaseDataDescriptor("Simple");
			cdd.AddMaterial("Simple Color", "");
			caseDataDescriptors.Add(cdd);
			
			}



	}
}
