/*
 * The tour steps. On each Next click, TourDlg performs the current step and then moves on to the
 * next member, so the order of declaration is the order in which the steps run.
 */
using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The steps of the tour, in the order they are shown.
	/// </summary>
	public enum TourIds
	{
		Start,
		GraphicClockOpensCentered,
		GraphicClockBigger,
		GraphicClocksinLine2AndSmall,
		GraphicClockFrameSmall,
		GraphicClockinLine10,
		GraphicClockAnaSmall,
		GraphicClockAna8,
		GraphicClockToSpreads,
		GraphicClockToComLight,
		GraphicClockToComLightCityBlack,
		GraphicClockToComLightCityBlue,
		GraphicClockToIntrinsic,
		GraphicClockDesignDigi1,
		GraphicClockDesignDigi2,
		GraphicClockDesignDigi3,
		GraphicClockDesignDigi4,
		GraphicClockDesignDigi5,
		GraphicClockDesignLed,
		ListClockDesign,
		ListClockDesignStd,
		ListClockDesignB,
		ListClockDesignFont,
		/// <summary>
		/// Must stay last: after performing this step, TourDlg disables Next instead of
		/// incrementing.
		/// </summary>
		End
	}
}
