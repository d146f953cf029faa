using System;
using System.Collections;

namespace PrilaZo.Interf02
{
	/// <summary>
	/// The alarms of one clock; enumerates ITimerTime.
	/// </summary>
	public interface IScTimer : IEnumerable
	{
		ITimerTime AddTime(DateTime dt, TimerTimeTypes timeType, string remark);
		void RemoveTime(ITimerTime tt);
		int Count { get; }
	}
}
