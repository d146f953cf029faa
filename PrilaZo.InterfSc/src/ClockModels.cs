using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Which clocks the program opens (IMainDoc.ClockModel, stored as a number) and which kind a
	/// clock form is (IMain.ClockModel). The order must stay as it is, or saved files change meaning.
	/// </summary>
	public enum ClockModels
	{
		Undef,
		GraphicMode,
		ListMode,
		GraphicAndListMode,
		TimeCalculator
	}
}
