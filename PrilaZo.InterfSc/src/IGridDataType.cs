using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// One cell of the list clock; knows its row.
	/// </summary>
	public interface IGridDataType
	{
		IGridData GridData { get; }
	}
}
