/*
 * The clock collection of one window, reachable by position or by clock name, together with the
 * display settings that apply to all of that window's clocks.
 */
using System;
using System.Collections;
using PrilaZo.Uni;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The clocks of one clock window and the settings they share; enumerates ISingleClock.
	/// </summary>
	public interface IScManager : ICollection
	{
		ClockType CurrentClockType { get; set; }
		bool ShowClockName { get; set; }
		DateSize DateSize { get; set; }
		DateFormat DateFormat { get; set; }
		bool ShowDayOfWeek { get; set; }

		void Clear();
		void UpdateAddedClocks(ISingleClock[] scs, int[] inds);
		ISingleClock AddClock(string clockName, SingleClockTypes singleClockType, 
			bool noUpdateEvent, out int index);
		ISingleClock AddClock(string clockName, SingleClockTypes singleClockType);
		void RemoveClocks(string[] clockNames);
		void RenameClock(string clockNameOld, string clockNameNew);
		void ExchangeClocks(string clockName01, string clockName02);

		ISingleClock this[int index] { get; }
		/// <summary>
		/// Clock names identify clocks here and also in RemoveClocks, RenameClock and
		/// ExchangeClocks.
		/// </summary>
		ISingleClock this[string clockName] { get; }
	}
}
