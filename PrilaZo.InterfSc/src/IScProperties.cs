/*
 * The read-write settings of one clock: time display, its name and whether that name shows, date
 * display and its own location name. The date and name settings carry the same names as the
 * window-wide ones in IScManager.
 */
using System;
using PrilaZo.Uni;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The settings of one clock.
	/// </summary>
	public interface IScProperties
	{
		bool ShowMarkerBorder { get; set; }
		bool Clock24 { get; set; }
		bool ShowSecondsDigi { get; set; }
		bool ShowSecondsAna { get; set; }

		string ClockName { get; set; }
		bool ShowClockName { get; set; }

		DateSize DateSize { get; set; }
		DateFormat DateFormat { get; set; }
		bool ShowDayOfWeek { get; set; }

		string OwnLocationName { get; set; }
	}
}
