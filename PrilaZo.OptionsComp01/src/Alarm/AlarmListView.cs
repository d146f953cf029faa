/*
 * Shows alarms as rows of a ListView, one row per ITimerTime, with seven text columns: the alarm's
 * date and time, the same moment's date and time at the user's location, the repeat type, on/off,
 * and the remark. GetListViewData turns an alarm and a caller-supplied user-location time into
 * these strings. NewListViewItem and the ChangeListViewItem overloads both rely on it, so the
 * column order 0 to 6 must stay the same in both places. Add appends a new row, and the
 * ChangeListViewItem overloads rewrite an existing row in place, either by item or by index, and
 * either every column or only the remark. No time zone conversion happens here; userTime is used
 * exactly as the caller passes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaZo.Interf02;
using PrilaZo.Uni;
using System.Resources;
using PrilaZo.LocationDbComp01;
using PrilaZo.TZones;

namespace PrilaZo.OptionsComp01.Alarm
{
    public class AlarmListView : ListView
    {
        // Required designer variable.
        private System.ComponentModel.Container components = null;

        public AlarmListView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Holds one row's strings before they are copied into sub-items. The two DateTime fields
        /// keep the values the strings were formatted from.
        /// </summary>
        private class LvItemData
        {
            internal DateTime alarmTime;
            internal DateTime userLocTime;
            internal string localDateStr;
            internal string localTimeStr;
            internal string userLocDateStr;
            internal string userLocTimeStr;
            internal string timeTypeStr;
            internal string onOffStr;
            internal string remark;
        }

        /// <summary>
        /// Builds the display strings for one alarm row. alarmTime is the alarm's own time and
        /// userLocTime the same moment at the user's location. The format depends on the repeat type, and all of it
        /// uses Utils01.localCultureInfo.
        /// </summary>
        private LvItemData GetListViewData(ITimerTime tt, DateTime userTime)
        {
            LvItemData lvd = new LvItemData();

            lvd.alarmTime = tt.DateTime;
            lvd.userLocTime = userTime;
            lvd.onOffStr = tt.On ? "on" : "off";
            lvd.remark = tt.Remark;

            // A TimeType that matches none of the cases below leaves the date, time and type
            // strings null, so that row shows empty cells.
            switch (tt.TimeType)
            {
                case TimerTimeTypes.SingleTime:
                    lvd.timeTypeStr = "single time";
                    // "ddd  " gives the abbreviated weekday followed by two spaces, and "d" gives
                    // the culture's short date. Together they form a value like "Mon  " plus the
                    // short date.
                    lvd.localDateStr = lvd.alarmTime.ToString("ddd  ", Utils01.localCultureInfo) + lvd.alarmTime.ToString("d", Utils01.localCultureInfo);
                    lvd.localTimeStr = lvd.alarmTime.ToString("T", Utils01.localCultureInfo);
                    lvd.userLocDateStr = lvd.userLocTime.ToString("ddd  ", Utils01.localCultureInfo) + lvd.userLocTime.ToString("d", Utils01.localCultureInfo);
                    lvd.userLocTimeStr = lvd.userLocTime.ToString("T", Utils01.localCultureInfo);
                    break;

                case TimerTimeTypes.HourLy:
                    lvd.timeTypeStr = "every hour";
                    lvd.localDateStr = " --- ";
                    // Only minutes and seconds are shown because the alarm repeats every hour; the
                    // hour part of alarmTime and userLocTime is not meaningful here.
                    lvd.localTimeStr = lvd.alarmTime.ToString("  : mm:ss", Utils01.localCultureInfo);
                    lvd.userLocDateStr = " --- ";
                    // For example, 14:05:30 becomes "  : 05:30", with the culture's time separator
                    // in place of each ':'.
                    lvd.userLocTimeStr = lvd.userLocTime.ToString("  : mm:ss", Utils01.localCultureInfo);
                    break;

                case TimerTimeTypes.Dayly:
                    lvd.timeTypeStr = "every day";
                    // The alarm repeats every day, so no date is shown and only the long time
                    // pattern "T" is used.
                    lvd.localDateStr = " --- ";
                    lvd.localTimeStr = lvd.alarmTime.ToString("T", Utils01.localCultureInfo);
                    lvd.userLocDateStr = " --- ";
                    lvd.userLocTimeStr = lvd.userLocTime.ToString("T", Utils01.localCultureInfo);
                    break;

                case TimerTimeTypes.Weekly:
                    lvd.timeTypeStr = "every week";
                    // Only the weekday matters for a weekly alarm, so the result is the
                    // abbreviated day name and a space, for example "Mon ".
                    lvd.localDateStr = lvd.alarmTime.ToString("ddd ", Utils01.localCultureInfo);
                    lvd.localTimeStr = lvd.alarmTime.ToString("T", Utils01.localCultureInfo);
                    lvd.userLocDateStr = lvd.userLocTime.ToString("ddd ", Utils01.localCultureInfo);
                    lvd.userLocTimeStr = lvd.userLocTime.ToString("T", Utils01.localCultureInfo);
                    break;

                case TimerTimeTypes.Monthly:
                    lvd.timeTypeStr = "every month";
                    // "dd " is the two-digit day of the month, for example "07 " for the seventh,
                    // because a monthly alarm repeats on that day.
                    lvd.localDateStr = lvd.alarmTime.ToString("dd ", Utils01.localCultureInfo);
                    lvd.localTimeStr = lvd.alarmTime.ToString("T", Utils01.localCultureInfo);
                    lvd.userLocDateStr = lvd.userLocTime.ToString("dd ", Utils01.localCultureInfo);
                    lvd.userLocTimeStr = lvd.userLocTime.ToString("T", Utils01.localCultureInfo);
                    break;

                case TimerTimeTypes.Yearly:
                    lvd.timeTypeStr = "every year";
                    // 'o' is copied as a literal and "\\f" is an escaped literal 'f', so 15 March
                    // in an English culture becomes "15    of March ".
                    lvd.localDateStr = lvd.alarmTime.ToString("dd    o\\f MMMM ", Utils01.localCultureInfo);
                    lvd.localTimeStr = lvd.alarmTime.ToString("T", Utils01.localCultureInfo);
                    lvd.userLocDateStr = lvd.userLocTime.ToString("dd    o\\f MMMM ", Utils01.localCultureInfo);
                    lvd.userLocTimeStr = lvd.userLocTime.ToString("T", Utils01.localCultureInfo);
                    break;
            }
            return lvd;

        }

        /// <summary>
        /// The item is added to Items before Selected is set, so the selection applies to a row
        /// that already belongs to this list.
        /// </summary>
        internal void Add(ITimerTime tt, DateTime userTime, bool select)
        {
            ListViewItem lvi = NewListViewItem(tt, userTime);

            this.Items.Add(lvi);
            if (select)
                lvi.Selected = true;
        }

        private ListViewItem NewListViewItem(ITimerTime tt, DateTime userTime)
        {
            LvItemData lvd = GetListViewData(tt, userTime);
            
            // The first sub-item becomes the item's own Text, so the local date is SubItems[0].
            // The trailing 0 is the image index.
            ListViewItem lvi = new ListViewItem
                (new ListViewItem.ListViewSubItem[]
                {
                    new ListViewItem.ListViewSubItem(null, lvd.localDateStr),
                    new ListViewItem.ListViewSubItem(null, lvd.localTimeStr),
                    new ListViewItem.ListViewSubItem(null, lvd.userLocDateStr),
                    new ListViewItem.ListViewSubItem(null, lvd.userLocTimeStr),
                    new ListViewItem.ListViewSubItem(null, lvd.timeTypeStr),
                    new ListViewItem.ListViewSubItem(null, lvd.onOffStr),
                    new ListViewItem.ListViewSubItem(null, lvd.remark)
                }, 0); // index 0 for icon
            // Storing the alarm in Tag lets code that handles a selected row get its ITimerTime
            // back without a separate lookup.
            lvi.Tag = tt;

            return lvi;
        }


        internal void ChangeListViewItem(ListViewItem lvi, ITimerTime tt, DateTime userTime)
        {
            LvItemData lvd = GetListViewData(tt, userTime);
            // These indices must match the sub-item order in NewListViewItem, or values would land
            // in the wrong columns.
            lvi.SubItems[0].Text = lvd.localDateStr;
            lvi.SubItems[1].Text = lvd.localTimeStr;
            lvi.SubItems[2].Text = lvd.userLocDateStr;
            lvi.SubItems[3].Text = lvd.userLocTimeStr;
            lvi.SubItems[4].Text = lvd.timeTypeStr;
            lvi.SubItems[5].Text = lvd.onOffStr;
            lvi.SubItems[6].Text = lvd.remark;
        }

        internal void ChangeListViewItem(ListViewItem lvi, string remark)
        {
            // Index 6 is the remark column. The other columns are left as they were.
            lvi.SubItems[6].Text = remark;
        }

        internal void ChangeListViewItem(int index, ITimerTime tt, DateTime userTime)
        {
            // An index outside Items throws ArgumentOutOfRangeException before any text is
            // changed.
            ListViewItem lvi = this.Items[index];
            ChangeListViewItem(lvi, tt, userTime);
        }

        internal void ChangeListViewItem(int index, string remark)
        {
            ListViewItem lvi = this.Items[index];
            ChangeListViewItem(lvi, remark);
        }

    }
}
