using System;
using System.Windows.Forms;

namespace PrilaZo.Uni
{
	/// <summary>
	/// The combo box of the designer panels (skins, sub designs, fonts). The panels use it as a
	/// plain ComboBox: items, selection and the selection events.
	/// </summary>
	public class SpecialCombo01 : System.Windows.Forms.ComboBox
	{
	}
}
