using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// One row of the list clock. The grid finds its columns by these property names.
	/// </summary>
	public interface IGridData
	{
		IGridDataLocation Location { get; }
		IGridDataString Country { get; }
		IGridDataString Region { get; }
		IGridDataTime Time { get; }
		IGridDataTime Date { get; }
		IGridDataTimespan UtcOffset { get; }
		IGridDataTimespan UtcOffsetWithDaylight { get; }
		IGridDataBool IsDaylightSavingTime { get; }
		IGridDataTimespan DayLightSavingTimeDelta { get; }
		IGridDataTimespan TimeDiffToLocal { get; }
		IGridDataString TimeZoneName { get; }
		IScData SingleClock { get; }
	}
}
