using System;
using System.Drawing;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The look of the window around a list clock's grid.
	/// </summary>
	public interface IGridClockFormDesign
	{
		Color ClockBackgroundColor { get; set; }
	}
}
