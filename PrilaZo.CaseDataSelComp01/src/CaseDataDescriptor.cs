using System;
using System.Collections.Specialized;

namespace PrilaZo.CaseDataSelComp01
{
	/// <summary>
	/// Holds a style name plus two lists kept aligned by position. AddMaterial is the only writer, so
	/// entry i of one always pairs with entry i of the other.
	/// </summary>
	public class CaseDataDescriptor
	{
		CaseDataStringArrayList materialNames;
		StringCollection baseCaseDataFileNames;
		string name;
			
		internal CaseDataDescriptor(string name)
		{
			this.name = name;
			materialNames = new CaseDataStringArrayList();
			baseCaseDataFileNames = new StringCollection();
		}

		public string Name  { 
			get { return name; }
		}


		public ICaseDataMaterialStrings MatrialNames  { 
			get { return materialNames; }
		}


		internal void  AddMaterial(string materialName, string baseDataFileName)
		{
			materialNames.Add(materialName);
			baseCaseDataFileNames.Add(baseDataFileName);
		}


		/// <summary>
		/// Exact, case-sensitive match. With a duplicate material the first entry wins, and an
		/// unknown name gives null.
		/// </summary>
		public string GetBaseCaseDataFileName(string materialName)
		{
			int ix = materialNames.IndexOf(materialName);
			if (ix == -1)
				return null;
			else
				return baseCaseDataFileNames[ix];
		}
	}
}
