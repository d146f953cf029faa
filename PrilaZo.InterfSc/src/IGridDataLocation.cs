using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// City cell; also tells whether the clock's alarm is showing.
	/// </summary>
	public interface IGridDataLocation : IGridDataString
	{
		bool ShowAlarm { get; }
	}
}
