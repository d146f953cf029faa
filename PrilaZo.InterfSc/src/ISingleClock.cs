/*
 * Adds to IScData what the clock manager and dialogs need for one clock: its identity and city,
 * its grid row, its timer and alarm source, its control, conversion to and from ScData, and events
 * for changes. Several members are set-only, so callers can hand the clock a tooltip, a colour
 * manipulator or a US date format but cannot read them back.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using PrilaZo.Uni;
using PrilaZo.ClockData;
using PrilaZo.ColorSystem;
using PrilaZo.Interf02;
using PrilaZo.TZones;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// One clock as the clock manager and the dialogs see it.
	/// </summary>
	public interface ISingleClock : IScData
	{
		IAlarmTickSource AlarmTickSource { get; set; }
		string City { get; }
		DateTimeFormatInfo DateTimeFormatInfo_Us { set; }
		IGridData GridData { get; }
		string Ident { get; }
		ColorManipulator MainBmColorMani { set; }
		bool NoUpdate { get; set; }
		IScTimer ScTimer { get; }
		ToolTip ToolTip { set; }
		bool UseBackgroundMarking { get; set; }
		bool UseBackgroundPic { get; set; }
		IVisualDataManager VisualDataManager { get; set; }

		void ChangeClockType(ClockType clockType);
		Control GetControl();
		ScData GetScData();
		void SetScData(ScData scData);
		void InvalidateTotal();
		void PrepareRemove();
		void StopAlarm(ITimerTime timerTime);
		void TickDateTime(DateTime dt, TickType tickType);

		event EventHandler evClockChanged;
		event EventHandler evInvalidate;
		event EventHandler evLocationChanged;
		event DelPropChanged evPropChanged;
		event DelRefClock evRefClock;
	}
}
