using System.Collections;
using System.Drawing;

namespace PrilaZo.CaseComp01.CaseDatas
{
	/// <summary>
	/// The values of each case that are not stored in its case data file.
	/// </summary>
	internal partial class CaseData{
		/// <summary>
		/// Per case name: the insets of the clock area inside the middle piece (X = left, Y = top,
		/// Width = right, Height = bottom) and the colour the window uses as transparent. The
		/// pictures must not contain that colour.
		/// </summary>
		private static Hashtable specialValsTable = MakeSpecialValsTable();

		private static Hashtable MakeSpecialValsTable()
		{
			Hashtable table = new Hashtable();
			table[""]				= MakeSpecialVals(new Rectangle(0, 0, 0, 0), Color.Magenta);	// Simple
			table["case01Alu"]		= MakeSpecialVals(new Rectangle(4, 4, 4, 4), Color.Magenta);
			table["case01Plastic"]	= MakeSpecialVals(new Rectangle(4, 4, 4, 4), Color.Magenta);
			table["case02Alu"]		= MakeSpecialVals(new Rectangle(4, 4, 4, 4), Color.Magenta);
			table["case02Plastic"]	= MakeSpecialVals(new Rectangle(4, 4, 4, 4), Color.Magenta);
			table["case03Alu"]		= MakeSpecialVals(new Rectangle(4, 4, 4, 4), Color.Magenta);
			table["case03Plastic"]	= MakeSpecialVals(new Rectangle(4, 4, 4, 4), Color.Magenta);
			return table;
		}

		private static SpecialVals MakeSpecialVals(Rectangle activeRectangle, Color transparentColor)
		{
			SpecialVals sv			= new SpecialVals();
			sv.activeRectangle		= activeRectangle;
			sv.transparentColor		= transparentColor;
			return sv;
		}

		/// <summary>
		/// A case name that is not in the table gets the values of Simple.
		/// </summary>
		private void SetSpecialVals()
		{
			SpecialVals sv = (SpecialVals)specialValsTable[bcd.Name];
			if (sv == null)
				sv = (SpecialVals)specialValsTable[""];
			activeRectangle		= sv.activeRectangle;
			transparentColor	= sv.transparentColor;
		}
	}
}
