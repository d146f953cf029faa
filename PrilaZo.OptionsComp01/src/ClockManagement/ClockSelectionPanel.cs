/*
 * A user control that lists the clocks of the combined clock's manager in an owner-drawn list box,
 * lets the user add, delete, rename and reorder them, and passes the current selection to an
 * embedded ClockAttrPanel. Init must run first: it caches main and the combined clock, initializes
 * the attribute panel and fills the list through UpdateGui. DoSelection rebuilds
 * selectedISingleClocks from the list, turns on ShowMarkerBorder for those clocks and enables the
 * buttons. The inUpdate flag keeps evClockSelectionChanged quiet during programmatic refreshes,
 * and specialUpdate makes the selection handler ignore item reassignment. Each edit is applied to
 * the list and to the ScManager, then raises evClckLbxChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.OptionsComp01.Alarm;
using PrilaZo.OptionsComp01.Helpers;
using PrilaZo.LocationDbComp01;
using PrilaZo.Uni;

namespace PrilaZo.OptionsComp01.ClockManagement
{
  internal class ClockSelectionPanel : System.Windows.Forms.UserControl
  {
    #region PropertyWrapper_WithSeconds class
    /// <summary>
    /// Exposes one clock's 24-hour and seconds flags under a single category; every getter and
    /// setter goes straight through to sc.ScProp.
    /// </summary>
    private class PropertyWrapper_WithSeconds
    {
      private ISingleClock  sc;
      private ClockSelectionPanel  opPanel;

      public PropertyWrapper_WithSeconds(ISingleClock sc, ClockSelectionPanel opPanel)
      {
        this.opPanel = opPanel;
        this.sc = sc;
      }

      [CategoryAttribute("Single Clock Data")]
      public bool Hours_24_Clock
      {
        get {return sc.ScProp.Clock24;}
        set {sc.ScProp.Clock24 = value;}
      }
      [CategoryAttribute("Single Clock Data")]
      public bool Show_Analog_Seconds
      {
        get {return sc.ScProp.ShowSecondsAna;}
        set {sc.ScProp.ShowSecondsAna = value;}
      }
      [CategoryAttribute("Single Clock Data")]
      public bool Show_Digital_Seconds
      {
        get {return sc.ScProp.ShowSecondsDigi;}
        set {sc.ScProp.ShowSecondsDigi = value;}
      }
    }
    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox lbxClocks;
    private System.Windows.Forms.Button bntAdd;
    private System.Windows.Forms.Button btnDeleteClocks;
    private System.Windows.Forms.Button btnUp;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.Button btnRenameClock;
    private ICombinedClock combinedClock;
    /// <summary>
    /// True while UpdateGui or UpdateDateIndex change the selection, so DoSelection does not raise
    /// evClockSelectionChanged for those changes.
    /// </summary>
    private bool inUpdate = false;
    private IMain main;
    /// <summary>
    /// Clocks currently selected and shown with a marker border; null when nothing is selected.
    /// </summary>
    private ISingleClock[] selectedISingleClocks=null;
    /// <summary>
    /// Name passed to Init; UpdateGui selects this clock when it is asked to select by name and
    /// gets no explicit name.
    /// </summary>
    private string selectedClockName;

    private System.Windows.Forms.Button btnClose;
    private ClockAttrPanel clockAttrPanel1;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Set by UpdateListBox while it reassigns items, so lbxClocks_SelectedIndexChanged returns
    /// without calling DoSelection.
    /// </summary>
    private bool specialUpdate=false;

    /// <summary>
    /// Raised with the list index when exactly one clock is selected, and with -1 for no selection
    /// or a multiple selection.
    /// </summary>
    public DelClockSelectionChanged evClockSelectionChanged = null;

    /// <summary>
    /// Raised after a clock is added, deleted, renamed or moved.
    /// </summary>
    public DelClockLbxChanged evClckLbxChanged = null;

    #region Des-Hons
    public ClockSelectionPanel()
    {
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }
    #endregion
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.lbxClocks = new System.Windows.Forms.ListBox();
      this.bntAdd = new System.Windows.Forms.Button();
      this.btnDeleteClocks = new System.Windows.Forms.Button();
      this.btnUp = new System.Windows.Forms.Button();
      this.btnDown = new System.Windows.Forms.Button();
      this.btnRenameClock = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.clockAttrPanel1 = new ClockAttrPanel();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 23);
      this.label1.TabIndex = 0;
      this.label1.Text = "Clocks:";
      // 
      // lbxClocks
      // 
      this.lbxClocks.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.lbxClocks.Location = new System.Drawing.Point(8, 40);
      this.lbxClocks.Name = "lbxClocks";
      this.lbxClocks.Size = new System.Drawing.Size(128, 251);
      this.lbxClocks.TabIndex = 16;
      this.lbxClocks.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbxClocks_DrawItem);
      this.lbxClocks.SelectedIndexChanged += new System.EventHandler(this.lbxClocks_SelectedIndexChanged);
      // 
      // bntAdd
      // 
      this.bntAdd.Enabled = false;
      this.bntAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.bntAdd.Location = new System.Drawing.Point(8, 304);
      this.bntAdd.Name = "bntAdd";
      this.bntAdd.Size = new System.Drawing.Size(56, 23);
      this.bntAdd.TabIndex = 20;
      this.bntAdd.Text = "Add";
      this.bntAdd.Click += new System.EventHandler(this.bntAdd_Click);
      // 
      // btnDeleteClocks
      // 
      this.btnDeleteClocks.Enabled = false;
      this.btnDeleteClocks.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnDeleteClocks.Location = new System.Drawing.Point(8, 336);
      this.btnDeleteClocks.Name = "btnDeleteClocks";
      this.btnDeleteClocks.Size = new System.Drawing.Size(56, 23);
      this.btnDeleteClocks.TabIndex = 21;
      this.btnDeleteClocks.Text = "Delete";
      this.btnDeleteClocks.Click += new System.EventHandler(this.btnDeleteClocks_Click);
      // 
      // btnUp
      // 
      this.btnUp.Enabled = false;
      this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnUp.Location = new System.Drawing.Point(80, 304);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new System.Drawing.Size(56, 23);
      this.btnUp.TabIndex = 19;
      this.btnUp.Text = "Up";
      this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
      // 
      // btnDown
      // 
      this.btnDown.Enabled = false;
      this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnDown.Location = new System.Drawing.Point(80, 336);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(56, 23);
      this.btnDown.TabIndex = 17;
      this.btnDown.Text = "Down";
      this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
      // 
      // btnRenameClock
      // 
      this.btnRenameClock.Enabled = false;
      this.btnRenameClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnRenameClock.Location = new System.Drawing.Point(8, 368);
      this.btnRenameClock.Name = "btnRenameClock";
      this.btnRenameClock.Size = new System.Drawing.Size(56, 23);
      this.btnRenameClock.TabIndex = 18;
      this.btnRenameClock.Text = "Rename";
      this.btnRenameClock.Click += new System.EventHandler(this.btnRenameClock_Click);
      // 
      // btnClose
      // 
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnClose.Location = new System.Drawing.Point(8, 416);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(56, 23);
      this.btnClose.TabIndex = 26;
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // clockAttrPanel1
      // 
      this.clockAttrPanel1.ClockNameSelected = null;
      this.clockAttrPanel1.Location = new System.Drawing.Point(144, 16);
      this.clockAttrPanel1.Name = "clockAttrPanel1";
      this.clockAttrPanel1.SelectedSingleClock = null;
      this.clockAttrPanel1.Size = new System.Drawing.Size(320, 432);
      this.clockAttrPanel1.TabIndex = 27;
      this.clockAttrPanel1.evOwnLocationNameChanged += new System.EventHandler(this.clockAttrPanel1_evOwnLocationNameChanged);
      this.clockAttrPanel1.evGetSelectedClock += new PrilaZo.OptionsComp01.ClockManagement.ClockAttrPanel.DelGetSelectedClock(this.clockAttrPanel1_evGetSelectedClock);
      this.clockAttrPanel1.evLocationChanged += new PrilaZo.OptionsComp01.ClockManagement.ClockAttrPanel.DelLocationChanged(this.clockAttrPanel1_evLocationChanged);
      // 
      // ClockSelectionPanel
      // 
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
																  this.clockAttrPanel1,
																  this.btnClose,
																  this.bntAdd,
																  this.btnDeleteClocks,
																  this.btnUp,
																  this.btnDown,
																  this.btnRenameClock,
																  this.lbxClocks,
																  this.label1});
      this.Name = "ClockSelectionPanel";
      this.Size = new System.Drawing.Size(472, 456);
      this.ResumeLayout(false);
    }

    #region Ext mehod
    //--------------------------- Init ----------------------
    public void Init(IMain main, string selectedClockName, LocationDb locationDb, IDataDoc ddoc)
    {
      this.main             = main;
      this.selectedClockName     = selectedClockName;
      // Every later list operation reads and writes clocks through this object's ScManager.
      this.combinedClock    = main.CombinedClock;

      clockAttrPanel1.Init(main, selectedClockName, locationDb, ddoc);

      // A null sender keeps UpdateGui from returning early, and true makes it select the clock
      // named selectedClockName if one exists.
      UpdateGui(null, true, null);
    }
    //------------------------- BeforeClosing --------------
    public void BeforeClosing()
    {
      // Clears the marker borders so selected clocks are not left highlighted after the panel
      // closes.
      if(selectedISingleClocks != null)
      {
        foreach(ISingleClock sc in selectedISingleClocks)
          sc.ScProp.ShowMarkerBorder = false;

        selectedISingleClocks = null;
      }
    }
    #endregion
    #region Selection en/disable methods
    private void lbxClocks_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if(specialUpdate)
        return;

      DoSelection();
    }
    private void ShowMarkerBorder(bool on)
    {
      if(selectedISingleClocks != null)
        foreach(ISingleClock sc in selectedISingleClocks)
          sc.ScProp.ShowMarkerBorder = on;
    }
    //------------------- DoSelection ---------------------
    private void DoSelection()
    {
      // The old clocks lose their borders first, so a clock that drops out of the selection is not
      // left marked.
      if(selectedISingleClocks != null)
      {
        ShowMarkerBorder(false);
        selectedISingleClocks = null;
      }

      if(this.lbxClocks.SelectedItems.Count > 0)
      {// selection has been detected
        selectedISingleClocks = new ISingleClock[lbxClocks.SelectedItems.Count];
        int i=0;
        foreach(ClockListBoxItem lbi in this.lbxClocks.SelectedItems)
        {
          selectedISingleClocks[i++] = lbi.Clock;
          lbi.Clock.ScProp.ShowMarkerBorder = true;
        }

        btnDeleteClocks.Enabled = true;

        // With several items selected, SelectedItem is the first of them, so the attribute panel
        // receives that clock's name.
        string selectedClockName = ((ClockListBoxItem)this.lbxClocks.SelectedItem).Clock.ScProp.ClockName;
        clockAttrPanel1.ClockNameSelected = selectedClockName;
      }
      else
      {// no selection at all
        // With no selection, the early return leaves the Rename, Up and Down buttons as they were.
        selectedISingleClocks = null;

        this.btnDeleteClocks.Enabled = false;
        this.clockAttrPanel1.SelectedSingleClock = null;
        if(!inUpdate && evClockSelectionChanged != null)
          evClockSelectionChanged(this, -1);
        clockAttrPanel1.ClockNameSelected = null;
        return;
      }

      if(lbxClocks.SelectedItems.Count == 1)
      {
        this.btnRenameClock.Enabled = true;

        // Up needs a predecessor and Down needs a successor; with three items, index 2 enables
        // only Up and index 0 enables only Down.
        if(this.lbxClocks.SelectedIndex > 0)
          this.btnUp.Enabled = true;
        else
          this.btnUp.Enabled = false;

        if(this.lbxClocks.SelectedIndex < this.lbxClocks.Items.Count-1)
          this.btnDown.Enabled = true;
        else
          this.btnDown.Enabled = false;
      
        // Only a single selection hands a clock to the attribute panel.
        clockAttrPanel1.SelectedSingleClock = selectedISingleClocks[0];
        if(!inUpdate && evClockSelectionChanged != null)
          evClockSelectionChanged(this, this.lbxClocks.SelectedIndex);
      }
      else
      {
        // A multiple selection disables Rename and moving, because those actions work on one item.
        this.btnRenameClock.Enabled = false;
        this.btnUp.Enabled = false;
        this.btnDown.Enabled = false;
        if(!inUpdate && evClockSelectionChanged != null)
          evClockSelectionChanged(this, -1);
      }
    }
    #endregion
    #region Add, Delete, Rename, Up, Down
  //------------------- bntAdd_Click --------------------
    private void bntAdd_Click(object sender, System.EventArgs e)
    {
      ListBox.ObjectCollection lbox = this.lbxClocks.Items;
      // The names of the existing clocks go to NameForm, which is also limited to 10 characters.
      string[]  collClockNames = new  string[lbox.Count];

      int  i=0;
      foreach(ClockListBoxItem li in lbox)
        collClockNames[i++] = li.Clock.ScProp.ClockName;

      NameForm nameForm = new NameForm(collClockNames);

      nameForm.StartPosition = FormStartPosition.CenterParent;
      nameForm.ShowInTaskbar = false;

      nameForm.MaxLength = 10;

      DialogResult dr = nameForm.ShowDialog(this);
      if(dr != DialogResult.OK)
        return;

      // The new clock gets the combined clock's clock type and starts with analog and digital
      // seconds shown.
      ISingleClock sc = combinedClock.ScManager.AddClock(nameForm.EnteredName, combinedClock.SingleClockType); // add new clock
      sc.ScProp.ShowSecondsAna = true;
      sc.ScProp.ShowSecondsDigi = true;

      this.lbxClocks.Items.Add(new ClockListBoxItem(sc));

      if(evClckLbxChanged != null)
        evClckLbxChanged(this);

      // Clearing first and then selecting the last index makes the new item the only selection,
      // which runs DoSelection through SelectedIndexChanged.
      this.lbxClocks.ClearSelected();
      this.lbxClocks.SelectedIndex = (this.lbxClocks.Items.Count - 1);

      // Add stays enabled only while the manager holds fewer than 100 clocks.
      if(combinedClock.ScManager.Count < 100)
        bntAdd.Enabled = true;
      else
        bntAdd.Enabled = false;
    }
    //------------------- btnDeleteClocks_Click -----------
    private void btnDeleteClocks_Click(object sender, System.EventArgs e)
    {
      ListBox.SelectedObjectCollection coll = lbxClocks.SelectedItems;
      if(coll.Count == 0)
        return;

      // Refuses when every item is selected, so at least one clock always remains.
      if(lbxClocks.Items.Count == coll.Count)
      {
        System.Windows.Forms.MessageBox.Show(this, "You can't delete all clocks.\nYou must let one clock as minimum");
        return;
      }

      InfoForm iForm = new InfoForm();
      iForm.Message01 = "Do you realy want to delete";
      iForm.Message02 = "all selected clocks";
			
      iForm.YesEnabled = iForm.NoEnabled = true;
      DialogResult dr = iForm.ShowDialog(this);
      if(dr != DialogResult.Yes)
        return;

      // delete selected clocks
      object[]  objs = new object[coll.Count];
      // The live SelectedItems collection empties at ClearSelected, so the items are copied before
      // anything is removed.
      coll.CopyTo(objs, 0);

      string[]  names = new string[coll.Count];

      // Clearing the selection runs DoSelection with nothing selected, which removes the marker
      // borders before the items go.
      lbxClocks.ClearSelected();
      int   i=0;
      foreach(object  o in objs)
      {
        lbxClocks.Items.Remove(o);
        // Names are gathered while the items are removed, and the manager then removes all of them
        // in one call.
        names[i++] = ((ClockListBoxItem)o).Clock.ScProp.ClockName;
      }

      // delete clocks from clock collection
      combinedClock.ScManager.RemoveClocks(names);

      // enable add button,if less then max clocks
      if(combinedClock.ScManager.Count < 100)
        bntAdd.Enabled = true;
      else
        bntAdd.Enabled = false;

      // fire changed event
      if(evClckLbxChanged != null)
        evClckLbxChanged(this);
    }
    //------------------- btnRenameClock_Click ------------
    private void btnRenameClock_Click(object sender, System.EventArgs e)
    {
      ListBox.SelectedIndexCollection indicies = this.lbxClocks.SelectedIndices;
      if(indicies.Count != 1)
        return;

      int  selIndex = indicies[0];

      // create array of already existing clock names
      ListBox.ObjectCollection lbox = this.lbxClocks.Items;
      string[]  names = new  string[lbox.Count];

      int  i=0;
      foreach(ClockListBoxItem li in lbox)
        names[i++] = li.Clock.ScProp.ClockName;

      // open rename form
      NameForm nameForm = new NameForm(names);
      nameForm.MaxLength = 10;
      
      nameForm.StartPosition = FormStartPosition.CenterParent;
      nameForm.ShowInTaskbar = false;

      // The current name fills the dialog and is kept as the key for RenameClock.
      string oldClockName = nameForm.EnteredName = ((ClockListBoxItem)lbxClocks.Items[selIndex]).Clock.ScProp.ClockName;
      nameForm.Message =  "Please enter the clock name you want to rename to. Please use only names, which not yet exist";

      DialogResult dr = nameForm.ShowDialog(this);
      if(dr != DialogResult.OK)
        return;

      // set clock name
      combinedClock.ScManager.RenameClock(oldClockName, nameForm.EnteredName);
      // Assigning the same item back makes the list box redraw it, so the new name read from the
      // clock appears.
      lbxClocks.Items[selIndex] = lbxClocks.Items[selIndex];  // refresh

      // fire changed event
      if(evClckLbxChanged != null)
        evClckLbxChanged(this);
    }
    //------------------- btnUp_Click ---------------------
    private void btnUp_Click(object sender, System.EventArgs e)
    {
      ListBox.SelectedIndexCollection indicies = this.lbxClocks.SelectedIndices;
      if(indicies.Count != 1)
        return;

      int  selIndex = indicies[0];
      if(selIndex == 0)
        return;

      string  oldClockName = ((ClockListBoxItem)lbxClocks.Items[selIndex]).Clock.ScProp.ClockName;
      string  newClockName = ((ClockListBoxItem)lbxClocks.Items[selIndex - 1]).Clock.ScProp.ClockName;

      this.lbxClocks.BeginUpdate();
      // Inserting a copy one place up pushes the original to selIndex+1, which is then removed;
      // for selIndex 2 the copy goes to 1 and RemoveAt(3) drops the original.
      lbxClocks.Items.Insert(selIndex-1, lbxClocks.Items[selIndex]);
      lbxClocks.Items.RemoveAt(selIndex+1);
      lbxClocks.EndUpdate();

      // The manager swaps the same two clocks by name, so its order stays in step with the list.
      this.combinedClock.ScManager.ExchangeClocks(oldClockName, newClockName);

      // fire changed event
      if(evClckLbxChanged != null)
        evClckLbxChanged(this);

      // Reselecting the moved item runs DoSelection, which updates the Up and Down buttons for its
      // new position.
      lbxClocks.SelectedIndex = selIndex - 1;
    }
    //------------------- btnDown_Click -------------------
    private void btnDown_Click(object sender, System.EventArgs e)
    {
      ListBox.SelectedIndexCollection indicies = this.lbxClocks.SelectedIndices;
      if(indicies.Count != 1)
        return;

      int  selIndex = indicies[0];
      if(selIndex == lbxClocks.Items.Count-1)
        return;

      string  oldClockName = ((ClockListBoxItem)lbxClocks.Items[selIndex]).Clock.ScProp.ClockName;
      string  newClockName = ((ClockListBoxItem)lbxClocks.Items[selIndex + 1]).Clock.ScProp.ClockName;

      lbxClocks.BeginUpdate();
      // The copy is inserted after the next item, and the original, still at selIndex, is removed;
      // for selIndex 1 the copy goes to 3, RemoveAt(1) runs, and the item ends up at 2.
      lbxClocks.Items.Insert(selIndex+2, lbxClocks.Items[selIndex]);
      lbxClocks.Items.RemoveAt(selIndex);
      lbxClocks.EndUpdate();

      this.combinedClock.ScManager.ExchangeClocks(oldClockName, newClockName);

      // fire changed event
      if(evClckLbxChanged != null)
        evClckLbxChanged(this);
      
      lbxClocks.SelectedIndex = selIndex + 1;
    }
    #endregion
    //=====================================================
    //=========== Public fnctions =========================
    //=====================================================
    #region Public methods
    //----------------------- Update ----------------------
    /// <summary>
    /// Updates the clock selection listbox
    /// </summary>
    public void UpdateGui(
      /// <summary>
      /// The gui sender
      /// </summary>
      object sender,
      /// <summary>
      /// If true the position of the selected name is used.
      /// If false the old index is used
      /// </summary>
      bool useSelectedClockName,
      /// <summary>
      /// If this parameter is defined
      /// and the above param ist true
      /// then this clockname is used for positioning
      /// </summary>
      string clockName)
    {
      // Ignores refresh requests that this panel itself sent.
      if(sender == this)
        return;

      inUpdate = true;
      // Read before Clear, which drops the selection.
      int  oldLbxIndex = lbxClocks.SelectedIndex;

      IScManager sm  = combinedClock.ScManager;
      
      lbxClocks.BeginUpdate();
      // Clearing runs DoSelection with an empty selection and removes the borders; inUpdate keeps
      // that from raising evClockSelectionChanged.
      this.lbxClocks.Items.Clear();
      foreach(ISingleClock sc in sm)
        lbxClocks.Items.Add(new ClockListBoxItem(sc));

      lbxClocks.EndUpdate();

      // only fill max capacity
      if(sm.Count < 100)
        bntAdd.Enabled = true;
      else
        bntAdd.Enabled = false;

      // select item
      if(useSelectedClockName)
      {
        string clockNameToSelect;
        // An explicit clockName takes precedence over the name stored by Init.
        if(clockName != null)
          clockNameToSelect = clockName;
        else
          clockNameToSelect = this.selectedClockName;

        int    newSelIndex = -1;
        int    i=0;

        // search for item
        foreach(ClockListBoxItem lbi in lbxClocks.Items)
        {
          // The first item with a matching name is selected; if no name matches, the list is left
          // with no selection.
          if(lbi.Clock.ScProp.ClockName == clockNameToSelect)
          {
            newSelIndex = i;
            break;
          }
          i++;
        }

        if(newSelIndex != -1)  // found
          lbxClocks.SelectedIndex = newSelIndex;
      }
      else
      {
        // Restores the old index only if it still fits; an old index of 4 with three items left
        // leaves no selection.
        if(oldLbxIndex != -1)
          if(oldLbxIndex < lbxClocks.Items.Count)
            lbxClocks.SelectedIndex = oldLbxIndex;
      }
      inUpdate = false;
    }
    //----------------------- UpdateDateIndex -----------------------
    /// <summary>
    /// Seletcs the particular index
    /// </summary>
    public void UpdateDateIndex(int selIndex)
    {
      // Selects the given index without raising evClockSelectionChanged; clearing first makes it
      // the only selection.
      inUpdate = true;
      lbxClocks.ClearSelected();
      lbxClocks.SelectedIndex = selIndex;

      inUpdate = false;
    }
    //----------------- UpdateSelectedClock -------------------
    public void UpdateSelectedClock()
    {
      DoSelection();
    }
    #endregion

    //==================== Events ==========================
    #region Events
    //------------------- btnClose_Click --------------------
    private void btnClose_Click(object sender, System.EventArgs e)
    {
      this.ParentForm.Close();
    }
    //------------------- UpdateListBox ---------------------
    /// <summary>
    /// Refreshs the listbox
    /// </summary>
    public void UpdateListBox()
    {
      // The selected indices are copied before the items are reassigned.
      ListBox.SelectedIndexCollection c = lbxClocks.SelectedIndices;
      int[] selIndices = new int[c.Count];
      c.CopyTo(selIndices, 0);

      lbxClocks.BeginUpdate();
      this.specialUpdate = true;
      // Reassigning each item redraws its name and city, while specialUpdate keeps the selection
      // handler from running.
      for(int i=0;i<lbxClocks.Items.Count;i++)
        lbxClocks.Items[i] = lbxClocks.Items[i];

      this.specialUpdate = false;

      lbxClocks.EndUpdate();
      lbxClocks.ClearSelected();

      // Each saved index is selected again, then DoSelection runs explicitly, because the handler
      // skipped it during the refresh.
      foreach(int i in selIndices)
        lbxClocks.SelectedIndex = i;

      DoSelection();
    }
    //--------------------------- Alarm Stuff ----------------------
    private void btnAlarm_Click(object sender, System.EventArgs e)
    {
      ListBox.SelectedIndexCollection indicies = this.lbxClocks.SelectedIndices;
      if(indicies.Count != 1)
        return;

      int  selIndex = indicies[0];

      // Opens the alarm dialog for the single selected clock only.
      ISingleClock  sc = ((ClockListBoxItem)this.lbxClocks.Items[selIndex]).Clock;
      AlarmDlg  alarmDlg = new AlarmDlg();
      alarmDlg.Init(main, sc);

      alarmDlg.ShowDialog(this);
    }
    private void btnStartAlarm_Click(object sender, System.EventArgs e)
    {
    }
    private void btnStopAlarm_Click(object sender, System.EventArgs e)
    {
    }
    //------------------- lbxClocks_DrawItem -------------
    /// <summary>
    /// Draws the items in the list box
    /// </summary>
    private void lbxClocks_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
    {
      Font  f = e.Font;
      StringFormat  sf = new StringFormat();
      sf.FormatFlags = StringFormatFlags.LineLimit;

      Rectangle  r = e.Bounds;
      ClockListBoxItem  li = (ClockListBoxItem)this.lbxClocks.Items[e.Index];

      e.DrawBackground();

      Brush  b = new SolidBrush(e.ForeColor);

      // The clock name fills the left half and the city the right half, with a 1-pixel gap; for a
      // width of 128, the name gets 64 pixels and the city starts at X+65 with 63 pixels.
      e.Graphics.DrawString(li.Clock.ScProp.ClockName, f, b, new Rectangle(r.X, r.Y, r.Width / 2, r.Height), sf);
      e.Graphics.DrawString(li.Clock.City, f, b, new Rectangle(r.X + r.Width / 2 + 1, r.Y, r.Width / 2 - 1, r.Height), sf);

      b.Dispose();
    }
    #endregion
    #region External method's
    /// <summary>
    /// Marks the selected clocks again; OnDeactivate hides their borders.
    /// </summary>
    internal void OnActivate()
    {
      if(selectedISingleClocks != null)
        ShowMarkerBorder(true);
    }
    //
    internal void OnDeactivate()
    {
      if(selectedISingleClocks != null)
        ShowMarkerBorder(false);
    }
    #endregion
    #region Callbacks
    private void clockAttrPanel1_evLocationChanged(string clockName)
    {
      // A null name makes UpdateGui restore the old index instead of searching for a name.
      bool  useClockName = false;
      if(clockName != null)
        useClockName = true;

      UpdateGui(null, useClockName, clockName);
    }

    /// <summary>
    /// Hands the attribute panel the selected clock only when exactly one is selected, otherwise
    /// null.
    /// </summary>
    private ISingleClock clockAttrPanel1_evGetSelectedClock()
    {
      ListBox.SelectedIndexCollection coll = lbxClocks.SelectedIndices;
      if(coll.Count != 1)
        return null;

      return ((ClockListBoxItem)this.lbxClocks.SelectedItem).Clock;
    }

    private void clockAttrPanel1_evOwnLocationNameChanged(object sender, EventArgs e)
    {
      // Rebuilds the list and keeps the previous index selected.
      UpdateGui(null, false, null);
    }
    #endregion
    #region External method's
    internal void UpdateClockTime()
    {
      clockAttrPanel1.UpdateClockTime();
    }
    #endregion
  }
}
