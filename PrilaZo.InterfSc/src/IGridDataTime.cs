/*
 * A grid cell that holds a DateTime; IGridData uses it for both Time and Date.
 */
using System;

namespace PrilaZo.InterfSc
{
	public interface IGridDataTime : IGridDataType
	{
		DateTime Time { get; }
	}
}
