/*
 * A digital clock model that renders its time, date and city label after the base paint and limits
 * repaints to the areas that change. A time change invalidates the digit and date areas together;
 * a location change invalidates only the city area. Both are skipped while noUpdate is set.
 */
namespace PrilaZo.SingleClocks.DigiClocks
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using PrilaZo.Uni;

	using PrilaZo.InterfSc;
	using PrilaZo.TZones;
	using PrilaZo.SingleClocks.BaseClocks;
	using PrilaZo.SingleClocks.BaseClocks.VisualDatas;

	[Serializable]
	internal class DigiClock : PrilaZo.SingleClocks.BaseClocks.SingleClock01
	{
		internal DigiClock(System.Windows.Forms.Control ctrl):base(ctrl)
		{
			clockType = ClockType.Digital;
		}

		internal DigiClock(SingleClock01 sc01A):base(sc01A)
		{
			clockType = ClockType.Digital;
		}
		
		/// <summary>
		/// The base runs first. The region then joins the digit and date drawing bounds, since a
		/// time that passes midnight also changes the date line.
		/// </summary>
		internal override void InvalidateTime(object thisObj)
		{
			base.InvalidateTime(thisObj);

			if(!noUpdate)
			{
				Region rgn= new Region(digiVisualData.BoundsDrawing);
				rgn.Union(dateVisualData.BoundsDrawing);
				ctrl.Invalidate(rgn);
			}
		}

		internal override void InvalidateLocation(object thisObj)
		{
            base.InvalidateLocation(thisObj);

			if(!noUpdate)
			{
				Region rgn= new Region(cityVisualData.BoundsDrawing);
				ctrl.Invalidate(rgn);
			}
		}


		internal override void DoPaint(System.Drawing.Graphics g, Size clientSize, Point location, int width, int height)
		{		
			base.DoPaint(g, clientSize, location, width, height);   // Background  + , falls vorher ein anderer Clock, Marker , Bilder usw.
			// hier nun die sonstigen Properties des TextClock, also die Zeit , die Uhr , inkl. ihrem Namen

			string str = null;
			string dateStr = null;
			string city = City;   // City ist in SingleClockBase, wird am anfang von setTimeForLocation auf UTF gesetzt, kann aber danach mit "OwnLocation" geändert sein

			PrilaZo.SingleClocks.BaseClocks.VisualDatas.CityVisualData cityVData = cityVisualData;
			PrilaZo.SingleClocks.BaseClocks.VisualDatas.DateVisualData dateVData = dateVisualData;
			DigiVisualData digitVData = digiVisualData;

			// In 12-hour mode, hours 12 to 23 drop by 12 and become pm, then 0 becomes 12. For
			// example, 0 gives 12 am, 12 gives 12 pm and 17 gives 5 pm.
			int hour = DateTime.Hour;
			int minute = DateTime.Minute;
			int second = DateTime.Second;
			bool am = true;
			if (!Clock24)
			{
				if (hour > 11)  
				{
					hour -= 12;
					am = false;
				}
				if (hour == 0) hour = 12;
			}
			str += Utils01.ToDoubleDigit(hour) + ":" + Utils01.ToDoubleDigit(minute);

			if(showSecondsDigi) str += ":" + Utils01.ToDoubleDigit(second);

			// dateFormat picks the pattern: Slash puts the day first, Point uses a dotted
			// day.month form, and any other value puts the month first. Day names come from
			// dtFormatInfo.
			if(dateFormat == DateFormat.Slash)    dateStr  = DateTime.ToString("ddd dd / MM / yy", dtFormatInfo);  // "ddd" , also Day of week abbrev.     1
			else if(dateFormat == DateFormat.Point) dateStr  = DateTime.ToString("ddd  dd.MM yy", dtFormatInfo);  // 2
			else  dateStr  = DateTime.ToString("ddd MM / dd / yy", dtFormatInfo);   // 0  default

			// The am/pm suffix comes after any seconds, giving for example 05:07:09 pm.
			if (!Clock24) str += " " + (am ? "am" : "pm");

			// The pink marking appears only when no background picture is in use.
			if(!UseBackgroundPic && UseBackgroundMarking)
			{
				g.FillRectangle(new SolidBrush(Color.LightPink),cityVisualData.Bounds);
				g.FillRectangle(new SolidBrush(Color.LightPink),digiVisualData.Bounds);
			} 
			digitVData.Draw(g, str);
			if(dateSize != DateSize.None)  dateVData.Draw(g, dateStr);

			Point offsetLoc = new Point(0, 0);
			// With showClockName set, the label shows clockName. Otherwise it shows City, painted
			// over a red fill while the alarm is on.
			if(!showClockName)
				if(!alarmOn ) cityVData.Draw(g, city);
				else 
				{
					g.FillRectangle(Brushes.Red, cityVisualData.BoundsDrawing);
					cityVData.Draw(g, city);
				}
			else 	   
				cityVData.Draw(g, clockName);
			
		}   // DoPaint	  
	}   // DigiClock
}
