using System;

namespace PrilaZo.Interf02
{
	/// <summary>
	/// One alarm. DateTime is in the clock's location time.
	/// </summary>
	public interface ITimerTime
	{
		DateTime DateTime { get; set; }
		bool On { get; set; }
		bool Raised { get; set; }
		string Remark { get; set; }
		bool Sound { get; set; }
		bool TempBlocked { get; set; }
		TimerTimeTypes TimeType { get; set; }
	}
}
