/*
 * Declares the settings of one clock window: scales and sizes, clock type, date display, frame,
 * full screen, opacity and topmost state. It also declares the tray, autostart, location selector
 * and time zone settings, the sound settings, and an event of type DelUpdateGui.
 */
using System;
using PrilaZo.Uni;
using PrilaZo.Sound01;
using PrilaZo.LocationDbComp01.LocationMenu;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The settings of one clock window, with the shared ones of IMainDoc passed through.
	/// </summary>
	public interface IDataDoc
	{
		float Scale { get; set; }
		float FrameScale { get; set; }
		float AnaScale { get; set; }
		float ClockWidth { get; set; }
		float ClockHeight { get; set; }
		float TimeScale { get; set; }
		float DateScale { get; set; }
		float CityScale { get; set; }
		ClockType ClockType { get; set; }
		DateSize DateSize { get; set; }
		DateFormat DateFormat { get; set; }
		bool ShowDayOfWeek { get; set; }
		bool ShowFrame { get; set; }
		bool FullScreen { get; set; }
		int ClocksInLine { get; set; }
		int Opacity { get; set; }
		bool TopMost { get; set; }
		bool MaxOpacityWithMouse { get; set; }

		bool ShowInTrayBar { get; set; }
		bool AutoStart { get; set; }
		int ShowClockTempTime { get; set; }
		DateFormat LocationSelectorDateFormat { get; set; }
		bool LocationSelector24Hours { get; set; }
		bool TimeZoneCorrection24Hours { get; set; }
		/// <summary>
		/// The location menu manager and the sound descriptor are get-only, so a caller can change
		/// the objects they return but cannot replace them through this interface.
		/// </summary>
		LocationMenuManager LocationMenuManager { get; }
		SoundDescriptor SoundDescriptor { get; }

		event DelUpdateGui evUpdateGui;
	}
}
