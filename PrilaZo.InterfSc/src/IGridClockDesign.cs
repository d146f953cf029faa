/*
 * Declares the list clock's grid look as read-write properties: fonts, colours, line and border
 * styles, header, caption and line-marker settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The look of a list clock's grid.
	/// </summary>
	public interface IGridClockDesign
	{
		Font ClockFont { get; set; }
		Color ClockBackColor { get; set; }
		Color ClockAlternatingBackColor { get; set; }
		Color ClockLineColor { get; set; }
		DataGridLineStyle ClockGridLineStyle { get; set; }
		Color ClockForeColor { get; set; }
		bool ClockColumnHeaderVisible { get; set; }
		Color ClockHeaderBackColor { get; set; }
		Color ClockHeaderForeColor { get; set; }
		bool ClockRowHeaderVisible { get; set; }
		Color ClockSelectionBackColor { get; set; }
		Color ClockSelectionForeColor { get; set; }
		BorderStyle ClockBorderStyle { get; set; }
		Color ClockCaptionBackColor { get; set; }
		Color ClockCaptionForeColor { get; set; }
		string ClockCaptionText { get; set; }
		Font ClockCaptionFont { get; set; }
		bool ClockCaptionVisible { get; set; }
		/// <summary>
		/// IGridClockFormDesign declares a property with this same name and type, so a class
		/// implementing both serves both through one property unless it implements one explicitly.
		/// </summary>
		Color ClockBackgroundColor { get; set; }
		bool ShowLineMarker { get; set; }
	}
}
