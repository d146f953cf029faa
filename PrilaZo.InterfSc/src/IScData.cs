using System;
using System.Globalization;
using PrilaZo.TZones;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Place, time and settings of one clock.
	/// </summary>
	public interface IScData
	{
		IScProperties ScProp { get; }
		DateTimeFormatInfo DtFormatInfo { get; }
		DateTime DateTimeUtc { get; set; }
		LocationData LocationData { get; set; }
		WorldTime WorldTime { get; }
	}
}
