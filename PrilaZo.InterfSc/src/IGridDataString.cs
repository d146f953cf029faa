/*
 * A grid cell that holds text; IGridDataLocation extends it for the city cell.
 */
using System;

namespace PrilaZo.InterfSc
{
	public interface IGridDataString : IGridDataType
	{
		string Text { get; }
	}
}
