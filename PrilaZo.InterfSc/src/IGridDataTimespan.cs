/*
 * A grid cell that holds a TimeSpan; IGridData uses it for offsets and time differences.
 */
using System;

namespace PrilaZo.InterfSc
{
	public interface IGridDataTimespan : IGridDataType
	{
		TimeSpan Value { get; }
	}
}
