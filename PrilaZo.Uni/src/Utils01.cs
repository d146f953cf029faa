using System;
using System.Drawing;
using System.Globalization;

namespace PrilaZo.Uni
{
	/// <summary>
	/// Small helpers and shared values used by all parts.
	/// </summary>
	public class Utils01
	{
		/// <summary>Ticks 0: read as "use the current time" by the tick code.</summary>
		public static DateTime dateTimeNull = new DateTime(0);

		/// <summary>The user's culture, taken at start before the UI is set to en-US.</summary>
		public static CultureInfo localCultureInfo = CultureInfo.CurrentCulture;

		/// <summary>Copy of the registration's try time; Ticks 0 = none.</summary>
		public static DateTime localTryRegTime = new DateTime(0);

		/// <summary>No start position given.</summary>
		public static readonly Point undefinedPoint = new Point(int.MinValue, int.MinValue);

		private Utils01()
		{
		}

		/// <summary>
		/// Two digits with a leading zero: 5 gives "05", 12 gives "12".
		/// </summary>
		public static string ToDoubleDigit(int value)
		{
			return value.ToString("00");
		}

		/// <summary>
		/// Offset in hours, e.g. +5:45 gives 5.75.
		/// </summary>
		public static double UtcOffsetToDouble(TimeSpan offset)
		{
			return (double)offset.Ticks / TimeSpan.TicksPerHour;
		}

		/// <summary>
		/// Hours to an offset, e.g. -3.5 gives -3:30.
		/// </summary>
		public static TimeSpan UtcOffsetFromDouble(double offset)
		{
			return new TimeSpan((long)Math.Round(offset * TimeSpan.TicksPerHour));
		}
	}
}
