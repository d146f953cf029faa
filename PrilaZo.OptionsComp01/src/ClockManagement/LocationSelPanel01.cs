/*
 * A WinForms panel for browsing locations in a tree, showing three live clocks (local time, UTC
 * and the selected location) and passing selector events on to its host. Init must run before the
 * panel is used: it stores the main object, location database and data document, sets up the
 * clocks from the document's 24-hour and date-format settings, and starts the timer. A 150 ms
 * timer pushes the current UTC time into all three clocks. When the selector corrects, deletes or
 * renames a location, each non-local clock in the combined clock's manager gets fresh location
 * data and the document's location menu is refreshed. Display settings changed here are written
 * back to the data document.
 */
using PrilaZo.OptionsComp01.LocationSelection;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaZo.TZones;
using PrilaZo.Uni;
using PrilaZo.InterfSc;
using PrilaZo.LocationDbComp01;
using PrilaZo.SingleClocks.BaseClocks;


namespace PrilaZo.OptionsComp01.ClockManagement
{
  public class LocationSelPanel01 : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;
    private LocationSelector locationSelector1;
    private SingleClock localClock;
    private System.Windows.Forms.Label label2;
    private SingleClock selectedTimeZoneClock;
    private System.Windows.Forms.Timer tickTimer;
    private PrilaZo.OptionsComp01.LocationSelection.HeadLineCtrl headLineCtrl1;
    private System.Windows.Forms.CheckBox chkb24HoursMode;
    private SingleClock clockUniversalTime;
    private GroupBox groupBox3;
    private RadioButton rdbDateFormatInternational;
    private RadioButton rdbDateFormatPoint;
    private RadioButton rdbDateFormatSlash;
    private System.Windows.Forms.ToolTip toolTip1;
    private InfoLable lblInfo;
    private Button btnSetClock;
    private LocationDataCtrl02 locationDataCtrl1;

    /// <summary>
    /// These four references are set only in Init, and the handlers below use them without null
    /// checks, so Init must be called first.
    /// </summary>
    private PrilaZo.InterfSc.IMain main;
    private PrilaZo.InterfSc.ICombinedClock combinedClock;
    private PrilaZo.LocationDbComp01.LocationDb locationDb;
    private PrilaZo.InterfSc.IDataDoc ddoc;

    public LocationSelPanel01()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      this.localClock.SetAutoVisualDataManager();
      this.selectedTimeZoneClock.SetAutoVisualDataManager();
      this.clockUniversalTime.SetAutoVisualDataManager();



    }



    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Stopping the timer before base disposal keeps Tick from running against clocks that are
      // being torn down.
      tickTimer.Stop();
      tickTimer.Dispose();


      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LocationSelPanel01));
      this.locationSelector1 = new PrilaZo.OptionsComp01.LocationSelection.LocationSelector();
      this.localClock = new PrilaZo.SingleClocks.BaseClocks.SingleClock();
      this.selectedTimeZoneClock = new PrilaZo.SingleClocks.BaseClocks.SingleClock();
      this.label2 = new System.Windows.Forms.Label();
      this.tickTimer = new System.Windows.Forms.Timer(this.components);
      this.locationDataCtrl1 = new PrilaZo.OptionsComp01.LocationSelection.LocationDataCtrl02();
      this.headLineCtrl1 = new PrilaZo.OptionsComp01.LocationSelection.HeadLineCtrl();
      this.chkb24HoursMode = new System.Windows.Forms.CheckBox();
      this.clockUniversalTime = new PrilaZo.SingleClocks.BaseClocks.SingleClock();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.rdbDateFormatInternational = new System.Windows.Forms.RadioButton();
      this.rdbDateFormatPoint = new System.Windows.Forms.RadioButton();
      this.rdbDateFormatSlash = new System.Windows.Forms.RadioButton();
      this.lblInfo = new InfoLable();
      this.toolTip1 = new ToolTip(this.components);
      this.btnSetClock = new System.Windows.Forms.Button();
      this.groupBox3.SuspendLayout();
      this.SuspendLayout();
      // 
      // locationSelector1
      // 
      this.locationSelector1.ClockNameSelected = null;
      this.locationSelector1.Location = new System.Drawing.Point(8, 20);
      this.locationSelector1.Name = "locationSelector1";
      this.locationSelector1.Size = new System.Drawing.Size(212, 264);
      this.locationSelector1.TabIndex = 19;
      this.locationSelector1.evLocationSelected += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelLocationSelected(this.locationSelector1_evLocationSelected);
      this.locationSelector1.evTimeCorrection += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelTimeCorrection(this.locationSelector1_evTimeCorrection);
      this.locationSelector1.evLocationDeleted += new System.EventHandler(this.locationSelector1_evLocationDeleted);
      this.locationSelector1.evLocationRenamed += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelLocationRenamed(this.locationSelector1_evLocationRenamed);
      this.locationSelector1.evLocationChanged += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelLocationChanged(this.locationSelector1_evLocationChanged_1);
      this.locationSelector1.evGetSelectedClock += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelGetSelectedClock(this.locationSelector1_evGetSelectedClock);
      this.locationSelector1.evTvAfterSelection += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelTvAfterSelection(this.locationSelector1_evTvAfterSelection);
      this.locationSelector1.evLocationSelected02 += new PrilaZo.OptionsComp01.LocationSelection.LocationSelector.DelLocationSelected02(this.locationSelector1_evLocationSelected02);
      // 
      // localClock
      // 
      this.localClock.AlarmTickSource = null;
      this.localClock.BackColor = System.Drawing.SystemColors.Control;
      this.localClock.DateTimeUtc = new System.DateTime(2005, 4, 27, 13, 59, 41, 765);
      this.localClock.Location = new System.Drawing.Point(216, 48);
      this.localClock.Name = "localClock";
      this.localClock.NoUpdate = false;
      this.localClock.Size = new System.Drawing.Size(99, 91);
      this.localClock.SpecialBackgroundColor = System.Drawing.Color.Gray;
      this.localClock.TabIndex = 20;
      this.localClock.UseBackgroundMarking = false;
      this.localClock.UseBackgroundPic = false;
      // 
      // selectedTimeZoneClock
      // 
      this.selectedTimeZoneClock.AlarmTickSource = null;
      this.selectedTimeZoneClock.BackColor = System.Drawing.SystemColors.Control;
      this.selectedTimeZoneClock.DateTimeUtc = new System.DateTime(2005, 4, 27, 13, 59, 41, 835);
      this.selectedTimeZoneClock.Location = new System.Drawing.Point(216, 228);
      this.selectedTimeZoneClock.Name = "selectedTimeZoneClock";
      this.selectedTimeZoneClock.NoUpdate = false;
      this.selectedTimeZoneClock.Size = new System.Drawing.Size(99, 91);
      this.selectedTimeZoneClock.SpecialBackgroundColor = System.Drawing.Color.Gray;
      this.selectedTimeZoneClock.TabIndex = 20;
      this.selectedTimeZoneClock.UseBackgroundMarking = false;
      this.selectedTimeZoneClock.UseBackgroundPic = false;
      this.selectedTimeZoneClock.Visible = false;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(208, 36);
      this.label2.Name = "label2";
      this.label2.TabIndex = 21;
      this.label2.Text = "Local Time";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tickTimer
      // 
      this.tickTimer.Interval = 150;
      this.tickTimer.Tick += new System.EventHandler(this.tickTimer_Tick);
      // 
      // locationDataCtrl1
      // 
      this.locationDataCtrl1.Location = new System.Drawing.Point(8, 312);
      this.locationDataCtrl1.Name = "locationDataCtrl1";
      this.locationDataCtrl1.Size = new System.Drawing.Size(184, 96);
      this.locationDataCtrl1.TabIndex = 22;
      // 
      // headLineCtrl1
      // 
      this.headLineCtrl1.Location = new System.Drawing.Point(8, 0);
      this.headLineCtrl1.Name = "headLineCtrl1";
      this.headLineCtrl1.Size = new System.Drawing.Size(440, 24);
      this.headLineCtrl1.TabIndex = 23;
      // 
      // chkb24HoursMode
      // 
      this.chkb24HoursMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkb24HoursMode.Location = new System.Drawing.Point(224, 28);
      this.chkb24HoursMode.Name = "chkb24HoursMode";
      this.chkb24HoursMode.TabIndex = 24;
      this.chkb24HoursMode.Text = "24 H Mode";
      this.chkb24HoursMode.CheckedChanged += new System.EventHandler(this.chkb24HoursMode_CheckedChanged);
      // 
      // clockUniversalTime
      // 
      this.clockUniversalTime.AlarmTickSource = null;
      this.clockUniversalTime.BackColor = System.Drawing.SystemColors.Control;
      this.clockUniversalTime.DateTimeUtc = new System.DateTime(2005, 4, 27, 13, 59, 41, 935);
      this.clockUniversalTime.Location = new System.Drawing.Point(216, 138);
      this.clockUniversalTime.Name = "clockUniversalTime";
      this.clockUniversalTime.NoUpdate = false;
      this.clockUniversalTime.Size = new System.Drawing.Size(99, 91);
      this.clockUniversalTime.SpecialBackgroundColor = System.Drawing.SystemColors.Control;
      this.clockUniversalTime.TabIndex = 25;
      this.clockUniversalTime.UseBackgroundMarking = false;
      this.clockUniversalTime.UseBackgroundPic = false;
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.rdbDateFormatInternational);
      this.groupBox3.Controls.Add(this.rdbDateFormatPoint);
      this.groupBox3.Controls.Add(this.rdbDateFormatSlash);
      this.groupBox3.Location = new System.Drawing.Point(210, 323);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(94, 82);
      this.groupBox3.TabIndex = 38;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Date Format";
      // 
      // rdbDateFormatInternational
      // 
      this.rdbDateFormatInternational.Checked = true;
      this.rdbDateFormatInternational.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.rdbDateFormatInternational.Location = new System.Drawing.Point(8, 16);
      this.rdbDateFormatInternational.Name = "rdbDateFormatInternational";
      this.rdbDateFormatInternational.Size = new System.Drawing.Size(80, 24);
      this.rdbDateFormatInternational.TabIndex = 6;
      this.rdbDateFormatInternational.TabStop = true;
      this.rdbDateFormatInternational.Text = "International";
      this.rdbDateFormatInternational.CheckedChanged += new System.EventHandler(this.rdbDateFormatInternational_CheckedChanged);
      // 
      // rdbDateFormatPoint
      // 
      this.rdbDateFormatPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.rdbDateFormatPoint.Location = new System.Drawing.Point(8, 35);
      this.rdbDateFormatPoint.Name = "rdbDateFormatPoint";
      this.rdbDateFormatPoint.Size = new System.Drawing.Size(56, 24);
      this.rdbDateFormatPoint.TabIndex = 5;
      this.rdbDateFormatPoint.Text = "Point";
      this.rdbDateFormatPoint.CheckedChanged += new System.EventHandler(this.rdbDateFormatPoint_CheckedChanged);
      // 
      // rdbDateFormatSlash
      // 
      this.rdbDateFormatSlash.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.rdbDateFormatSlash.Location = new System.Drawing.Point(8, 55);
      this.rdbDateFormatSlash.Name = "rdbDateFormatSlash";
      this.rdbDateFormatSlash.Size = new System.Drawing.Size(64, 24);
      this.rdbDateFormatSlash.TabIndex = 4;
      this.rdbDateFormatSlash.Text = "Slash";
      this.rdbDateFormatSlash.CheckedChanged += new System.EventHandler(this.rdbDateFormatSlash_CheckedChanged);
      // 
      // lblInfo
      // 
      this.lblInfo.BackColor = System.Drawing.Color.Gold;
      this.lblInfo.Location = new System.Drawing.Point(184, 312);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.Size = new System.Drawing.Size(24, 23);
      this.lblInfo.TabIndex = 39;
      this.lblInfo.Text = "info";
      this.toolTip1.SetToolTip(this.lblInfo, "RIGHT click on a location in the tree view to get more actions");
      // 
      // btnSetClock
      // 
      this.btnSetClock.Enabled = false;
      this.btnSetClock.FlatStyle = FlatStyle.System;
      this.btnSetClock.Location = new System.Drawing.Point(16, 282);
      this.btnSetClock.Name = "btnSetClock";
      this.btnSetClock.TabIndex = 40;
      this.btnSetClock.Text = "Set Clock";
      this.btnSetClock.Click += new System.EventHandler(this.btnSetClock_Click);
      // 
      // LocationSelPanel01
      // 
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.headLineCtrl1);
      this.Controls.Add(this.btnSetClock);
      this.Controls.Add(this.locationSelector1);
      this.Controls.Add(this.lblInfo);
      this.Controls.Add(this.localClock);
      this.Controls.Add(this.chkb24HoursMode);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.clockUniversalTime);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.locationDataCtrl1);
      this.Controls.Add(this.selectedTimeZoneClock);
      this.Name = "LocationSelPanel01";
      this.Size = new System.Drawing.Size(304, 408);
      this.groupBox3.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    public void Init(IMain main, LocationDb locationDb, IDataDoc ddoc)
    {
      this.main = main;
      this.ddoc = ddoc;
      combinedClock = main.CombinedClock;
      this.locationDb = locationDb;

      locationSelector1.Init(main, locationDb, ddoc);

      localClock.ChangeClockType(ClockType.AnalogDigital);
      localClock.ScProp.DateSize = DateSize.Big;
      localClock.ScProp.ShowSecondsAna = true;
      localClock.ScProp.ShowSecondsDigi = true;
      localClock.SpecialBackgroundColor = this.BackColor;

      selectedTimeZoneClock.ChangeClockType(ClockType.AnalogDigital);
      selectedTimeZoneClock.ScProp.DateSize = DateSize.Big;
      selectedTimeZoneClock.ScProp.ShowSecondsAna = true;
      selectedTimeZoneClock.ScProp.ShowSecondsDigi = true;
      selectedTimeZoneClock.SpecialBackgroundColor = this.BackColor;

      clockUniversalTime.ChangeClockType(ClockType.AnalogDigital);
      // Only the UTC clock gets fixed location data here. The selected clock gets its data when a
      // tree node is chosen, and the local clock gets it in UpdateClockTime.
      clockUniversalTime.LocationData = LocationData.UtcLocationData();
      clockUniversalTime.ScProp.DateSize = DateSize.Big;
      clockUniversalTime.ScProp.ShowSecondsAna = true;
      clockUniversalTime.ScProp.ShowSecondsDigi = true;
      clockUniversalTime.SpecialBackgroundColor = this.BackColor;


      // Setting Checked raises CheckedChanged only when the value changes. That handler writes the
      // value back to ddoc and sets Clock24 on all three clocks. If ddoc holds false, the checkbox
      // stays unchecked, no event fires, and the clocks keep their own default.
      this.chkb24HoursMode.Checked = ddoc.LocationSelector24Hours;
      // Growing by one pixel and restoring the size runs two resize passes, so size-dependent
      // layout is recomputed after the type and property changes above. The final size is
      // unchanged. Only the local and UTC clocks get this treatment.
      this.localClock.Size = new System.Drawing.Size(this.localClock.Width + 1, this.localClock.Height + 1);
      this.localClock.Size = new System.Drawing.Size(this.localClock.Width - 1, this.localClock.Height - 1);
      this.clockUniversalTime.Size = new System.Drawing.Size(this.clockUniversalTime.Size.Width + 1, this.clockUniversalTime.Size.Height + 1);
      this.clockUniversalTime.Size = new System.Drawing.Size(this.clockUniversalTime.Size.Width - 1, this.clockUniversalTime.Size.Height - 1);
      // Checking a button raises its CheckedChanged, which stores the format and applies it
      // through setClockDateFormat. International is already checked by the designer, so that case
      // fires no event. A value matching no case leaves the selection as it is.
      switch (ddoc.LocationSelectorDateFormat)
      {
        case DateFormat.International:
          this.rdbDateFormatInternational.Checked = true;
          break;
        case DateFormat.Point:
          this.rdbDateFormatPoint.Checked = true;
          break;
        case DateFormat.Slash:
          this.rdbDateFormatSlash.Checked = true;
          break;
      }
      this.lblInfo.Init(this.toolTip1);
      tickTimer.Start();
    }
    /// <summary>
    /// The selected clock's stored UTC time is the reference for all three clocks. Example: old
    /// 13:59:41, now 14:00:02 sends an hour tick; old 13:59:41, now 13:59:42 sends a second tick.
    /// With a 150 ms interval, most ticks see no change and send nothing.
    /// </summary>
    private void tickTimer_Tick(object sender, System.EventArgs e)
    {
      DateTime tm = TimeBase.UtcNow;
      ISingleClock sc = this.selectedTimeZoneClock;
      DateTime dtOld = sc.DateTimeUtc;

      if ((tm.Hour != dtOld.Hour) || (tm.Minute != dtOld.Minute))
      {
        if (tm.Hour != dtOld.Hour)
        {
          localClock.TickDateTime(tm, TickType.hour);
          selectedTimeZoneClock.TickDateTime(tm, TickType.hour);
          clockUniversalTime.TickDateTime(tm, TickType.hour);
        }
        else
        {
          localClock.TickDateTime(tm, TickType.minute);
          selectedTimeZoneClock.TickDateTime(tm, TickType.minute);
          clockUniversalTime.TickDateTime(tm, TickType.minute);
        }
      }
      else
      {
        if (tm.Second != dtOld.Second)
        {
          localClock.TickDateTime(tm, TickType.second);
          selectedTimeZoneClock.TickDateTime(tm, TickType.second);
          clockUniversalTime.TickDateTime(tm, TickType.second);
        }
      }
    }

    #region event treatment

    #region LocationSelector
    // locationSelector1 events
    private void locationSelector1_evTvAfterSelection(
                                                    object sender,
                                                    LocationTreeNode tn)
    {
      // A null node is ignored, leaving the previous display in place.
      if (tn == null) return;

      // Cleared first so group nodes end with an empty data control.
      locationDataCtrl1.LocationData = null;

      if ((tn.NodeIdent_ == LocationTreeNode.NodeIdents_.location) ||
          (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.local) ||
          (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.utc))
      {
        object tag = tn.Tag;
        LocationData ld = null;
        this.selectedTimeZoneClock.Visible = true;

        // The Tag is either LocationData itself or a TimeTableKey looked up in the database. Any
        // other tag leaves ld null, and that null is given to both the clock and the data control.
        if (tag is LocationData) ld = (LocationData)tag;
        else if (tag is TimeTableKey) ld = this.locationDb.LocationData((TimeTableKey)tag);

        this.selectedTimeZoneClock.LocationData = ld;
        this.locationDataCtrl1.LocationData = ld;

      }
      else selectedTimeZoneClock.Visible = false;

      // The headline receives every non-null node, group nodes included.
      headLineCtrl1.SelectedTreeNode = tn;

    }

    /// <summary>
    /// The single clocks are updated first, then the document's location menu is rebuilt from the
    /// same database.
    /// </summary>
    private void UpdateLocationData()
    {
      UpdateLocationDataInSingleClocks();
      ddoc.LocationMenuManager.UpdateData(locationDb);
    }

    /// <summary>
    /// Each clock's region, country and location form a key into the time table. A clock whose
    /// three fields are all "Local" is skipped. If the key is no longer in the table, the clock
    /// gets a newly constructed LocationData instead of database data.
    /// </summary>
    private void UpdateLocationDataInSingleClocks()
    {
      IScManager scm = this.combinedClock.ScManager;

      foreach (ISingleClock sc in scm)
      {
        LocationData ld = sc.LocationData;

        if ((ld.Region == "Local") && (ld.Country == "Local") && (ld.Location == "Local")) continue;

        TimeTableKey key = new TimeTableKey(ld.Region, ld.Country, ld.Location);
        TimeTableValue ttv = locationDb.TimeTable[key];

        LocationData locationData = null;
        if (ttv == null) locationData = new LocationData();
        else locationData = locationDb.LocationData(key);
        sc.LocationData = locationData;
      }
    }

    private void UpdateRenameLocationData(TimeTableKey keyOld, TimeTableKey keyNew)
    {
      UpdateRenameLocationDataInSingleClocks(keyOld, keyNew);
      ddoc.LocationMenuManager.UpdateDataRename(locationDb, keyOld, keyNew);
    }

    /// <summary>
    /// Only clocks whose key equals keyOld exactly are touched. The new key keeps the clock's own
    /// region and country and takes only the location from keyNew. Example: old (Europe, France,
    /// Paris) renamed to location Lyon looks up (Europe, France, Lyon).
    /// </summary>
    private void UpdateRenameLocationDataInSingleClocks(TimeTableKey keyOld, TimeTableKey keyNew)
    {
      IScManager scm = this.combinedClock.ScManager;

      foreach (ISingleClock sc in scm)
      {
        LocationData ld = sc.LocationData;

        if ((ld.Region == "Local") && (ld.Country == "Local") && (ld.Location == "Local")) continue;

        if (
            (ld.Region != keyOld.Region) ||
            (ld.Country != keyOld.Country) ||
            (ld.Location != keyOld.Location)
            ) continue;

        TimeTableKey key = new TimeTableKey(ld.Region, ld.Country, keyNew.Location);
        TimeTableValue ttv = locationDb.TimeTable[key];

        LocationData locationData = null;
        if (ttv == null) locationData = new LocationData();
        else locationData = locationDb.LocationData(key);
        sc.LocationData = locationData;
      }
    }

    /// <summary>
    /// The data is reloaded from the database so the edited values show at once, then passed on to
    /// all clocks and the menu.
    /// </summary>
    private void locationSelector1_evTimeCorrection(
                                                  object sender,
                                                  TimeTableKey key)
    {
      LocationData ld = this.locationDb.LocationData(key);
      this.selectedTimeZoneClock.LocationData = ld;
      this.locationDataCtrl1.LocationData = ld;
      UpdateLocationData();
    }

    /// <summary>
    /// Only the data control is cleared; the selected clock keeps its data until the next tree
    /// selection.
    /// </summary>
    private void locationSelector1_evLocationDeleted(
                                                    object sender,
                                                    System.EventArgs e)
    {
      locationDataCtrl1.LocationData = null;
      UpdateLocationData();
    }

    private void locationSelector1_evLocationRenamed(
                                                    PrilaZo.LocationDbComp01.TimeTableKey keyOld,
                                                    PrilaZo.LocationDbComp01.TimeTableKey keyNew)
    {
      UpdateRenameLocationData(keyOld, keyNew);
    }
    #endregion

    /// <summary>
    /// The setting is saved to the document and applied to all three clocks together.
    /// </summary>
    private void chkb24HoursMode_CheckedChanged(object sender, System.EventArgs e)
    {
      ddoc.LocationSelector24Hours = chkb24HoursMode.Checked;
      this.localClock.ScProp.Clock24 = chkb24HoursMode.Checked;
      this.selectedTimeZoneClock.ScProp.Clock24 = chkb24HoursMode.Checked;
      this.clockUniversalTime.ScProp.Clock24 = chkb24HoursMode.Checked;
    }

    #endregion

    #region external interface
    /// <summary>
    /// Called by the host to refresh at once instead of waiting for the timer. The local clock gets
    /// a newly constructed LocationData, and all three clocks receive the same UTC instant.
    /// </summary>
    public void UpdateClockTime()
    {
      localClock.LocationData = new LocationData();
      DateTime tm = TimeBase.UtcNow;
      localClock.DateTimeUtc = tm;
      selectedTimeZoneClock.DateTimeUtc = tm;
      clockUniversalTime.DateTimeUtc = tm;
    }

    #endregion

    #region date format

    /// <summary>
    /// Switching buttons raises CheckedChanged on the button being cleared and on the one being
    /// checked. The guard stores only the checked choice, and since setClockDateFormat runs on both
    /// calls, the last call applies the new format.
    /// </summary>
    private void rdbDateFormatInternational_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.rdbDateFormatInternational.Checked)
        ddoc.LocationSelectorDateFormat = DateFormat.International;
      setClockDateFormat();
    }

    private void rdbDateFormatPoint_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.rdbDateFormatPoint.Checked)
        ddoc.LocationSelectorDateFormat = DateFormat.Point;
      setClockDateFormat();
    }

    private void rdbDateFormatSlash_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.rdbDateFormatSlash.Checked)
        ddoc.LocationSelectorDateFormat = DateFormat.Slash;
      setClockDateFormat();
    }

    private void setClockDateFormat()
    {
      this.localClock.ScProp.DateFormat = ddoc.LocationSelectorDateFormat;
      this.selectedTimeZoneClock.ScProp.DateFormat = ddoc.LocationSelectorDateFormat;
      this.clockUniversalTime.ScProp.DateFormat = ddoc.LocationSelectorDateFormat;
    }

    #endregion

    #region event relay
    /// <summary>
    /// Events from the selector are relayed unchanged, and a change with no subscriber is dropped.
    /// </summary>
    public delegate void DelLocationChanged(string clockName);
    public event DelLocationChanged evLocationChanged;
    private void locationSelector1_evLocationChanged_1(string clockName)
    {
      if (this.evLocationChanged != null) this.evLocationChanged(clockName);
    }

    private void btnSetClock_Click(object sender, EventArgs e)
    {
      // The button is enabled only while the selector reports a selection (see
      // locationSelector1_evLocationSelected).
      locationSelector1.SetClockDirect();
    }


    private void locationSelector1_evLocationSelected(bool selected)
    {
      btnSetClock.Enabled = selected;
    }

    public delegate ISingleClock DelGetSelectedClock();
    public event DelGetSelectedClock evGetSelectedClock;
    /// <summary>
    /// Without a host subscriber, the selector receives null as the selected clock.
    /// </summary>
    private ISingleClock locationSelector1_evGetSelectedClock()
    {
      if (this.evGetSelectedClock != null) return this.evGetSelectedClock();
      else return null;
    }

    /// <summary>
    /// The value lives in the selector; this property only passes it through.
    /// </summary>
    public string ClockNameSelected
    {
      get { return locationSelector1.ClockNameSelected; }
      set { locationSelector1.ClockNameSelected = value; }
    }


    /// <summary>
    /// The selector does the work; its result is returned as is.
    /// </summary>
    public bool AddLocation(Control parent)
    {
      return this.locationSelector1.AddLocation(parent);
    }

    public delegate void DelLocationSelected02(string fullLocationName);
    public event DelLocationSelected02 evLocationSelected02;
    private void locationSelector1_evLocationSelected02(string fullLocationName)
    {
      if (this.evLocationSelected02 != null) this.evLocationSelected02(fullLocationName);
    }
    #endregion
  }
}
