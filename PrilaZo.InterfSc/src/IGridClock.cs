using System;
using System.Windows.Forms;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The grid of a list clock: its table style and the order of its columns.
	/// </summary>
	public interface IGridClock
	{
		DataGridTableStyle TableStyle { get; }
		string[] ColStylesMappingNames { get; }
		void SetColStyles(string[] colStyleMappingNames);
	}
}
