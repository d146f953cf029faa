/*
 * Declares what the control of one clock window exposes: the clock manager, the visual data
 * manager and the clock type it holds, and the size, scale, date and layout settings it draws its
 * clocks with.
 */
using System;
using PrilaZo.Uni;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The control that holds all clocks of one clock window.
	/// </summary>
	public interface ICombinedClock
	{
		IScManager ScManager { get; }
		IVisualDataManager VisualDataManager { get; }
		SingleClockTypes SingleClockType { get; }

		float ScaleClock { get; set; }
		float AnaScale { get; set; }
		float ClockWidth { get; set; }
		float ClockHeight { get; set; }
		float TimeScale { get; set; }
		float DateScale { get; set; }
		float CityScale { get; set; }
		DateSize DateSize { get; set; }
		DateFormat DateFormat { get; set; }
		bool ShowDayOfWeek { get; set; }
		int ClocksInLine { get; set; }
		/// <summary>
		/// ShowFrame can only be set, so nothing through this interface can read it back.
		/// </summary>
		bool ShowFrame { set; }
		bool UseBackgroundPic { get; set; }
	}
}
