using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.ColorSystem;

namespace PrilaZo.InterfVd
{
	/// <summary>
	/// Colours, font and border of one visual part of a clock.
	/// </summary>
	public interface IVisualData
	{
		ColorManipulator BmColorMani { get; }
		Color BorderColor { get; set; }
		ButtonBorderStyle BorderStyle { get; set; }
		string FontFamilyName { get; set; }
		FontStyle FontStyle { get; set; }
		Color ForeColor { get; set; }
		Color SecondForeColor { get; set; }
		void Reset();
		void SetData(IVisualData vd);
	}
}
