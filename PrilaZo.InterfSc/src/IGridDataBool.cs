/*
 * A grid cell that holds a true/false value, with its row inherited from IGridDataType.
 */
using System;

namespace PrilaZo.InterfSc
{
	public interface IGridDataBool : IGridDataType
	{
		bool Value { get; }
	}
}
