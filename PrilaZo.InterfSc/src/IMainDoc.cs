/*
 * Program-wide settings shared by the clock windows, read and written through these properties;
 * only the location menu manager and the sound descriptor are read-only.
 */
using System;
using PrilaZo.Uni;
using PrilaZo.Sound01;
using PrilaZo.LocationDbComp01.LocationMenu;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The settings all clock windows share.
	/// </summary>
	public interface IMainDoc
	{
		ClockModels ClockModel { get; set; }
		bool AutoStart { get; set; }
		bool ShowInTrayBar { get; set; }
		int ShowClockTempTime { get; set; }
		DateFormat LocationSelectorDateFormat { get; set; }
		bool LocationSelector24Hours { get; set; }
		bool TimeZoneCorrection24Hours { get; set; }
		LocationMenuManager LocationMenuManager { get; }
		SoundDescriptor SoundDescriptor { get; }
	}
}
