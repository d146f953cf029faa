/*
 * Adds nothing to DigiClock; its two constructors pass a control or an existing model straight
 * through.
 */
namespace PrilaZo.SingleClocks.DigiClocks
{
	using System;

	using System.Windows.Forms;
	using PrilaZo.InterfSc;

	using PrilaZo.Uni;
	using PrilaZo.TZones;
	using PrilaZo.ClockData;
	using PrilaZo.SingleClocks.BaseClocks;

	[Serializable]
	internal class DigiClock01 : DigiClock 
	{
		internal DigiClock01(Control ctrl):base(ctrl){}

		internal DigiClock01(SingleClock01 sc01A):base(sc01A){}
	}
}
