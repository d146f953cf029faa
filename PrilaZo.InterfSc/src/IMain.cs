/*
 * What a clock window offers the rest of the program: its case, combined clock, document, grid
 * design and model, window settings such as opacity and topmost, a way to make a new case, and an
 * event for clock changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// A clock window (graphic clock, list clock or time calculator).
	/// </summary>
	public interface IMain
	{
		ICase Case { get; }
		ICombinedClock CombinedClock { get; }
		IDataDoc Doc { get; }
		IGridClockDesign GridClockDesign { get; }
		DataGridTableStyle GridTableStyle { get; }
		ClockModels ClockModel { get; }
		bool AlarmDlgOpend { get; }
		double Opacity { get; set; }
		bool TopMost { get; set; }
		Size CloseButtonDist { get; set; }
		bool CloseButtonOnBorder { get; set; }

		void MakeNewCase(int cddIndex, int matrialNameIndex);

		event EventHandler evClocksChanged;
	}
}
