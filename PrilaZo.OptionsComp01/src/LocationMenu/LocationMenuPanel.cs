/*
 * Lets the user pick one of three location menus, view its entries, and delete, reorder or move
 * them to another menu, keeping the list box and the document's LocationMenuManager in step. Init
 * must be called first to supply the manager, and UpdateGui then forces the first menu to load.
 * Choosing a menu in lbxMenuSelection refills lbxMenu with one wrapper item per TimeTableKey and
 * resets the edit controls. Selecting entries in lbxMenu enables Delete and Move To, and also Up
 * and Down when exactly one entry is selected. Each edit handler changes the list box first and
 * then hands the affected keys to the manager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PrilaZo.LocationDbComp01;
using PrilaZo.InterfSc;
using PrilaZo.LocationDbComp01.LocationMenu;
using PrilaZo.OptionsComp01.Helpers;



namespace PrilaZo.OptionsComp01.LocationMenu
{
    /// <summary>
    /// LocatioMenu Options Panel
    /// </summary>
    public class LocationMenuPanel : System.Windows.Forms.UserControl
    {
        #region private

        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.ListBox lbxMenuSelection;
        private System.Windows.Forms.ListBox lbxMenu;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem miDelete;
        private System.Windows.Forms.MenuItem miMoveToLocationMenu01;
        private System.Windows.Forms.MenuItem miMoveToLocationMenu02;
        private System.Windows.Forms.MenuItem miMoveToLocationMenu03;
        private System.Windows.Forms.MenuItem miMoveTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnClose;

        private IMain main;
        private LocationDb locationDb;
        private IDataDoc ddoc;
        /// <summary>
        /// Menu store that every edit handler updates after changing lbxMenu; it is set by Init
        /// from the document and read whenever a menu is loaded.
        /// </summary>
        private LocationMenuManager locMenuManager;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion


        #region public

        

        public LocationMenuPanel()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Stores the collaborators and takes the menu manager from ddoc; this must run before
        /// UpdateGui or any menu selection, because those paths call into locMenuManager.
        /// </summary>
        public void Init( IMain main, LocationDb locationDb, IDataDoc ddoc)
        {
            this.main = main;
            this.ddoc = ddoc;
            this.locMenuManager = ddoc.LocationMenuManager;
            this.locationDb = locationDb;
        }


        /// <summary>
        /// Going through -1 makes SelectedIndexChanged fire even when menu 01 was already selected,
        /// so the entries are reloaded from the manager; if the index was already 0, setting 0
        /// alone would not raise the event.
        /// </summary>
        public void UpdateGui()
        {
            lbxMenuSelection.SelectedIndex = -1;
            lbxMenuSelection.SelectedIndex = 0;
        }


        #endregion


        #region protected
        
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


        #endregion


        #region private

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lbxMenu = new System.Windows.Forms.ListBox();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.miDelete = new System.Windows.Forms.MenuItem();
            this.miMoveTo = new System.Windows.Forms.MenuItem();
            this.miMoveToLocationMenu01 = new System.Windows.Forms.MenuItem();
            this.miMoveToLocationMenu02 = new System.Windows.Forms.MenuItem();
            this.miMoveToLocationMenu03 = new System.Windows.Forms.MenuItem();
            this.lbxMenuSelection = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(248, 152);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(72, 23);
            this.btnDelete.TabIndex = 27;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUp.Location = new System.Drawing.Point(248, 184);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(72, 23);
            this.btnUp.TabIndex = 25;
            this.btnUp.Text = "Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDown.Location = new System.Drawing.Point(248, 216);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(72, 23);
            this.btnDown.TabIndex = 23;
            this.btnDown.Text = "Down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lbxMenu
            // 
            this.lbxMenu.ContextMenu = this.contextMenu;
            this.lbxMenu.Location = new System.Drawing.Point(16, 144);
            this.lbxMenu.Name = "lbxMenu";
            this.lbxMenu.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxMenu.Size = new System.Drawing.Size(216, 160);
            this.lbxMenu.TabIndex = 22;
            this.lbxMenu.SelectedIndexChanged += new System.EventHandler(this.lbxMenu_SelectedIndexChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.miDelete,
                                                                                        this.miMoveTo});
            this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
            // 
            // miDelete
            // 
            this.miDelete.Enabled = false;
            this.miDelete.Index = 0;
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // miMoveTo
            // 
            this.miMoveTo.Enabled = false;
            this.miMoveTo.Index = 1;
            this.miMoveTo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.miMoveToLocationMenu01,
                                                                                      this.miMoveToLocationMenu02,
                                                                                      this.miMoveToLocationMenu03});
            this.miMoveTo.Text = "MoveTo";
            // 
            // miMoveToLocationMenu01
            // 
            this.miMoveToLocationMenu01.Index = 0;
            this.miMoveToLocationMenu01.Text = "Location Menu 01";
            this.miMoveToLocationMenu01.Click += new System.EventHandler(this.miMoveToLocationMenu01_Click);
            // 
            // miMoveToLocationMenu02
            // 
            this.miMoveToLocationMenu02.Index = 1;
            this.miMoveToLocationMenu02.Text = "Location Menu 02";
            this.miMoveToLocationMenu02.Click += new System.EventHandler(this.miMoveToLocationMenu02_Click);
            // 
            // miMoveToLocationMenu03
            // 
            this.miMoveToLocationMenu03.Index = 2;
            this.miMoveToLocationMenu03.Text = "Location Menu 03";
            this.miMoveToLocationMenu03.Click += new System.EventHandler(this.miMoveToLocationMenu03_Click);
            // 
            // lbxMenuSelection
            // 
            this.lbxMenuSelection.Items.AddRange(new object[] {
                                                                  "Location Menu 01",
                                                                  "Location Menu 02",
                                                                  "Location Menu 03"});
            this.lbxMenuSelection.Location = new System.Drawing.Point(16, 40);
            this.lbxMenuSelection.Name = "lbxMenuSelection";
            this.lbxMenuSelection.Size = new System.Drawing.Size(120, 56);
            this.lbxMenuSelection.TabIndex = 28;
            this.lbxMenuSelection.SelectedIndexChanged += new System.EventHandler(this.lbxMenuSelection_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 29;
            this.label1.Text = "Selection of Location Menu:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 23);
            this.label2.TabIndex = 29;
            this.label2.Text = "Location Menu:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 312);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(216, 48);
            this.label3.TabIndex = 30;
            this.label3.Text = "To Add a location to the menu, go to LocationSelection,  select a location, right" +
                " click and then click: Add to Context Menu";
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(304, 328);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // LocationMenuPanel
            // 
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbxMenu);
            this.Controls.Add(this.lbxMenuSelection);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.label2);
            this.Name = "LocationMenuPanel";
            this.Size = new System.Drawing.Size(392, 368);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Rebuilds lbxMenu for the chosen menu. Every edit control is disabled first because the
        /// old entries are gone; lbxMenu's own selection handler turns them back on once the user
        /// selects new entries.
        /// </summary>
        private void lbxMenuSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lbxMenu.Items.Clear();

            btnDelete.Enabled = false;
            miDelete.Enabled = false;
            btnUp.Enabled = false;
            btnDown.Enabled = false;
            miMoveTo.Enabled = false;
            miMoveToLocationMenu01.Enabled = false;
            miMoveToLocationMenu02.Enabled = false;
            miMoveToLocationMenu03.Enabled = false;

            // -1 arises from the reset in UpdateGui; the list stays empty and all controls stay
            // disabled.
            if( lbxMenuSelection.SelectedIndex == -1)
                return;

            LocationMenuId menuId= default(LocationMenuId);
            // lbxMenuSelection holds three entries, so after the -1 check the index is 0, 1 or 2
            // and one case always matches.
            switch( lbxMenuSelection.SelectedIndex )
            {
                case 0:     menuId = LocationMenuId.menu01;  break;
                case 1:     menuId = LocationMenuId.menu02;  break;
                case 2:     menuId = LocationMenuId.menu03;  break;
            }
            // The list is filled in the order of the returned array, which sets the order shown
            // and therefore which neighbours Up and Down swap.
            TimeTableKey[] keysInLocationMenu = locMenuManager.MenuKeys( menuId );
            foreach( TimeTableKey ttk in keysInLocationMenu)
            {
                // Each key is wrapped so the edit handlers can cast the list entries back and read
                // TimeTableKey.
                lbxMenu.Items.Add( new LocationMenuListBoxItem( ttk ) );
            }

        }

        /// <summary>
        /// Event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxMenu_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Delete and the Move To submenu need at least one selected entry. The submenu target
            // that matches the menu being shown is disabled, so with menu 02 shown only 01 and 03
            // are offered.
            if( lbxMenu.SelectedItems.Count != 0)
            {
                btnDelete.Enabled = true;
                miDelete.Enabled = true;

                if( lbxMenuSelection.SelectedIndex == 0)
                {
                    miMoveTo.Enabled = true;
                    miMoveToLocationMenu01.Enabled = false;
                    miMoveToLocationMenu02.Enabled = true;
                    miMoveToLocationMenu03.Enabled = true;
                }
                else if( lbxMenuSelection.SelectedIndex == 1)
                {
                    miMoveTo.Enabled = true;
                    miMoveToLocationMenu01.Enabled = true;
                    miMoveToLocationMenu02.Enabled = false;
                    miMoveToLocationMenu03.Enabled = true;
                }
                else if( lbxMenuSelection.SelectedIndex == 2)
                {
                    miMoveTo.Enabled = true;
                    miMoveToLocationMenu01.Enabled = true;
                    miMoveToLocationMenu02.Enabled = true;
                    miMoveToLocationMenu03.Enabled = false;
                }
                else
                {
                    miMoveTo.Enabled = false;
                    miMoveToLocationMenu01.Enabled = false;
                    miMoveToLocationMenu02.Enabled = false;
                    miMoveToLocationMenu03.Enabled = false;
                }
            }
            else
            {
                btnDelete.Enabled = false;
                miDelete.Enabled = false;
                miMoveTo.Enabled = false;
                miMoveToLocationMenu01.Enabled = false;
                miMoveToLocationMenu02.Enabled = false;
                miMoveToLocationMenu03.Enabled = false;
            }

            // Up and Down act on exactly one entry. For a single selection at index 0 of three
            // entries, Up is disabled and Down enabled; at index 2 it is the reverse.
            if( lbxMenu.SelectedItems.Count == 1)
            {
                if( lbxMenu.SelectedIndex != 0)
                    btnUp.Enabled = true;
                else
                    btnUp.Enabled = false;
                
                if( lbxMenu.SelectedIndex != lbxMenu.Items.Count - 1)
                    btnDown.Enabled = true;
                else
                    btnDown.Enabled = false;
            }
            else
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }

        }

        /// <summary>
        /// Event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            DeleteItems();
        }


        /// <summary>
        /// Shared by the Delete button and the Delete context item. The selected items are copied
        /// into an array before any removal, because removing from Items also changes the live
        /// SelectedItems collection being read.
        /// </summary>
        private void DeleteItems()
        {
            // Get selected menu
            if( lbxMenuSelection.SelectedIndex == -1)
                return;

            // Get number of selected items in ListBox
            ListBox.SelectedObjectCollection selectedItems = lbxMenu.SelectedItems;
            if( selectedItems.Count == 0)
                return;

            // Create array of arbitrary objects -> copy seleced Objects -> IListControl Type can only hold arbitrary objects
            object[] objs = new object[ selectedItems.Count ];
            selectedItems.CopyTo( objs, 0 );
            
            // Allocate memory for TimeTableKey array
            TimeTableKey[] keys = new TimeTableKey[ selectedItems.Count ];

            // The selection is cleared before removal. Keys are gathered in SelectedItems order
            // and passed to the manager in one call.
            lbxMenu.ClearSelected();
            int i = 0;
            foreach( object obj in objs)
            {
                lbxMenu.Items.Remove( obj );

                // Retrieve TimeTableKey from listBoxItem
                LocationMenuListBoxItem listBoxItem = (LocationMenuListBoxItem)obj;
                keys[ i++] = listBoxItem.TimeTableKey;
            }
            

            // Remove the TimeTableKeys from MenuList
            LocationMenuId menuId = (LocationMenuId)lbxMenuSelection.SelectedIndex;
            // The list position is cast straight to the menu id, so the order of the
            // lbxMenuSelection entries must match the id order that the switch in the menu
            // selection handler spells out.
            locMenuManager.RemoveItems( menuId, keys);
        }

        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if( lbxMenuSelection.SelectedIndex == -1)
                return;

            // Get number of selected items in ListBox
            ListBox.SelectedIndexCollection selectedIndices = lbxMenu.SelectedIndices;
            if( selectedIndices.Count != 1)
                return;

            // Get the selected index
            int indexListBox = selectedIndices[0];
            if( indexListBox == 0)
                // Already the first item
                return;

            // Get TimeTableKey at index i and index i-1 ( UP one )
            TimeTableKey timeTableKeyListBox = ((LocationMenuListBoxItem)lbxMenu.Items[ indexListBox ]).TimeTableKey;
            TimeTableKey timeTableKeyListBoxAbove = ((LocationMenuListBoxItem)lbxMenu.Items[ indexListBox- 1]).TimeTableKey;

            // Change ControlList (Listbox and Data)
            LocationMenuId menuId = (LocationMenuId)lbxMenuSelection.SelectedIndex;

            lbxMenu.BeginUpdate();
            // Inserting the same item above shifts the original down by one, so it is removed at
            // indexListBox + 1. With [A, B, C] and C at 2, inserting at 1 gives [A, C, B, C], and
            // removing at 3 leaves [A, C, B].
            lbxMenu.Items.Insert( indexListBox - 1 , lbxMenu.Items[ indexListBox ] );
            lbxMenu.Items.RemoveAt( indexListBox + 1);
            lbxMenu.EndUpdate();
            
            // The manager swaps the two keys, mirroring the one-step move in the list.
            locMenuManager.ExChangeItems( menuId, timeTableKeyListBox, timeTableKeyListBoxAbove);
            
            // Reselecting the moved entry re-runs the selection handler so Up and Down reflect its
            // new position. Mono keeps the old index selected after the move, and setting
            // SelectedIndex in a multi-selection list adds to the selection.
            lbxMenu.ClearSelected();
            lbxMenu.SelectedIndex = indexListBox - 1;
        }

        private void btnDown_Click(object sender, System.EventArgs e)
        {
            if( lbxMenuSelection.SelectedIndex == -1)
                return;

            // Get number of selected items in ListBox
            ListBox.SelectedIndexCollection selectedIndices = lbxMenu.SelectedIndices;
            if( selectedIndices.Count != 1)
                return;

            // Get the selected index
            int indexListBox = selectedIndices[0];
            if( indexListBox == (lbxMenu.Items.Count -1) )
                // Already the last item
                return;

            // Get TimeTableKey at index i and index i+1 ( DOWN one )
            TimeTableKey timeTableKeyListBox = ((LocationMenuListBoxItem)lbxMenu.Items[ indexListBox ]).TimeTableKey;
            TimeTableKey timeTableKeyListBoxBelow = ((LocationMenuListBoxItem)lbxMenu.Items[ indexListBox + 1]).TimeTableKey;

            // Change ControlList (Listbox and Data)
            LocationMenuId menuId = (LocationMenuId)lbxMenuSelection.SelectedIndex;

            lbxMenu.BeginUpdate();
            // Inserting at indexListBox + 2 places the copy after the lower neighbour, then the
            // original is removed at its unchanged index. With [A, B, C] and A at 0, inserting at
            // 2 gives [A, B, A, C], and removing at 0 leaves [B, A, C].
            lbxMenu.Items.Insert( indexListBox + 2 , lbxMenu.Items[ indexListBox ] );
            lbxMenu.Items.RemoveAt( indexListBox);
            lbxMenu.EndUpdate();
            
            locMenuManager.ExChangeItems( menuId, timeTableKeyListBox, timeTableKeyListBoxBelow);
            
            // The moved entry is reselected at its new position so the selection handler updates
            // Up and Down, as for the Up button.
            lbxMenu.ClearSelected();
            lbxMenu.SelectedIndex = indexListBox + 1;
	
        }

        private void contextMenu_Popup(object sender, System.EventArgs e)
        {

        }

        private void miDelete_Click(object sender, System.EventArgs e)
        {
            DeleteItems();
        }

        /// <summary>
        /// Uses the same copy-then-remove pattern as DeleteItems, but the keys go to the manager's
        /// MoveTo with both menu ids. Callers check that a source menu and at least one entry are
        /// selected, and that the target differs from the source.
        /// </summary>
        private void MoveTo( LocationMenuId menuIdRemove, LocationMenuId menuIdAdd )
        {
            // Get number of selected items in ListBox
            ListBox.SelectedObjectCollection selectedItems = lbxMenu.SelectedItems;

            // Create array of arbitrary objects -> copy seleced Objects -> IListControl Type can only hold arbitrary objects
            object[] objs = new object[ selectedItems.Count ];
            selectedItems.CopyTo( objs, 0 );

            // Allocate memory for TimeTableKey array
            TimeTableKey[] keys = new TimeTableKey[ selectedItems.Count ];

            lbxMenu.ClearSelected();
            int i = 0;
            foreach( object obj in objs)
            {
                lbxMenu.Items.Remove( obj );

                // Retrieve TimeTableKey from listBoxItem
                LocationMenuListBoxItem listBoxItem = (LocationMenuListBoxItem)obj;
                keys[ i++] = listBoxItem.TimeTableKey;
            }

            locMenuManager.MoveTo( menuIdRemove, menuIdAdd, keys);
        }

        private void miMoveToLocationMenu01_Click(object sender, System.EventArgs e)
        {
            // Moving to the menu already shown is refused, matching the disabled submenu item.
            if( lbxMenuSelection.SelectedIndex == -1 || lbxMenuSelection.SelectedIndex == 0)
                return;
            if( lbxMenu.SelectedItems.Count == 0)
                return;

            LocationMenuId menuIdRemove = (LocationMenuId)lbxMenuSelection.SelectedIndex;
            LocationMenuId menuIdAdd = LocationMenuId.menu01;
            MoveTo( menuIdRemove, menuIdAdd );
        }

        private void miMoveToLocationMenu02_Click(object sender, System.EventArgs e)
        {
            if( lbxMenuSelection.SelectedIndex == -1 || lbxMenuSelection.SelectedIndex == 1)
                return;
            if( lbxMenu.SelectedItems.Count == 0)
                return;

            LocationMenuId menuIdRemove = (LocationMenuId)lbxMenuSelection.SelectedIndex;
            LocationMenuId menuIdAdd = LocationMenuId.menu02;
            MoveTo( menuIdRemove, menuIdAdd );
        }

        private void miMoveToLocationMenu03_Click(object sender, System.EventArgs e)
        {
            if( lbxMenuSelection.SelectedIndex == -1 || lbxMenuSelection.SelectedIndex == 2)
                return;
            if( lbxMenu.SelectedItems.Count == 0)
                return;

            LocationMenuId menuIdRemove = (LocationMenuId)lbxMenuSelection.SelectedIndex;
            LocationMenuId menuIdAdd = LocationMenuId.menu03;
            MoveTo( menuIdRemove, menuIdAdd );
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // ParentForm is the form hosting this panel; the panel must sit on a form for Close to
            // work.
            ParentForm.Close();
        }


        #endregion
    }
}
