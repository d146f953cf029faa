using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Whether IMainForm.GetWorkPath is asked for a file to read or to write.
	/// </summary>
	public enum EnFileLoadSave
	{
		EnLoad,
		EnSave
	}
}
