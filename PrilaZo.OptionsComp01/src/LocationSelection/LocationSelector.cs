/*
 * A WinForms user control that shows locations as a tree and lets the user pick one and act on it
 * through a right-click menu. The tree holds fixed Local and UTC entries, then regions, countries
 * and locations taken from the location database's time table. Init must be called before use: it
 * stores the database, the main interface and the data document, then builds the tree once. Menu
 * handlers read the selected node's Tag, a TimeTableKey for location nodes and a LocationData for
 * Local and Utc, to look up or change time table entries, and they update table and tree together
 * before raising their events. The Set Clock submenu is rebuilt each time the menu opens from the
 * clocks of the combined clock, and hovering one of its entries highlights that clock's marker
 * border.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using PrilaZo.LocationDbComp01;

using PrilaZo.LocationDbComp01.LocationMenu;
using PrilaZo.TZones;

using PrilaZo.Interf02;

using PrilaZo.Uni;
using PrilaZo.InterfSc;

namespace PrilaZo.OptionsComp01.LocationSelection
{
	internal class LocationSelector : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Win32 mouse message values, used to fake a left click at the right-click position so the
		/// tree view selects the node under the pointer before the context menu opens.
		/// </summary>
		private const int WM_LBUTTONDOWN =  0x0201;
		private const int WM_LBUTTONUP   =  0x0202;
		private const int MK_LBUTTON     =  0x0001;
		/// <summary>
		/// SendMessage returns only after the tree view has handled the message, so SelectedNode is
		/// already updated when the next line reads it.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern uint SendMessage (IntPtr hWnd, uint Msg, uint wParam, uint lParam);


		private LocationTree tvLocation;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tags of the fixed Local and Utc root nodes; both are created in the constructor, so they
		/// exist before Init calls GenTree.
		/// </summary>
		private PrilaZo.TZones.LocationData locationDataLocal;
		private PrilaZo.TZones.LocationData locationDataUtc;

		private System.Windows.Forms.ContextMenu contextMenu01;
		private System.Windows.Forms.MenuItem miAddLocation;
		private System.Windows.Forms.MenuItem miDeleteLocation;
		private System.Windows.Forms.MenuItem miRenameLocation;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miTimeCorrection;
		private System.Windows.Forms.MenuItem miAddToContextMenu01;
		private System.Windows.Forms.MenuItem miAddToContextMenu02;
		private System.Windows.Forms.MenuItem miAddToContextMenu03;
		private System.Windows.Forms.MenuItem miSetClock;
		
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miAddToContextMenu;
		private LocationDb locationDb;
		private IMain main;
		private IDataDoc ddoc;

		/// <summary>
		/// Set from outside through ClockNameSelected; evLocationSelected(true) is raised only
		/// while it is non-empty, and SetClockDirect() sets the location of the clock with this
		/// name.
		/// </summary>
		private string clockNameSelected;

		public delegate void DelTvAfterSelection(object sender, LocationTreeNode tn);
		/// <summary>
		/// tvLocation_AfterSelect invokes this without a null check, so a handler must be attached
		/// before any node can be selected.
		/// </summary>
		public event DelTvAfterSelection evTvAfterSelection;

		public delegate void DelTimeCorrection(object sender, TimeTableKey key);
		public event DelTimeCorrection evTimeCorrection;

		public event System.EventHandler evLocationDeleted;

		public delegate void DelLocationRenamed(TimeTableKey keyOld, TimeTableKey keyNew);
		public event DelLocationRenamed evLocationRenamed;

		public delegate void DelLocationChanged(string clockName);
		public event DelLocationChanged evLocationChanged;

		public delegate void DelLocationSelected(bool selected);
		public event DelLocationSelected evLocationSelected;

		public delegate void DelLocationSelected02(string fullLocationName);
		/// <summary>
		/// On every selection it first receives null, then "Region / Country / Location" when a
		/// location node is selected.
		/// </summary>
		public event DelLocationSelected02 evLocationSelected02;  // sets full location name

		public delegate PrilaZo.InterfSc.ISingleClock DelGetSelectedClock();
		/// <summary>
		/// Asked whenever the tree's menu closes; the clock it returns gets its marker border shown
		/// again.
		/// </summary>
		public event DelGetSelectedClock evGetSelectedClock;


		public LocationSelector()
		{
			InitializeComponent();
			locationDataLocal = new LocationData();
			locationDataUtc = LocationData.UtcLocationData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LocationSelector));
			this.tvLocation = new LocationTree();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu01 = new System.Windows.Forms.ContextMenu();
			this.miSetClock = new System.Windows.Forms.MenuItem();
			this.miAddToContextMenu = new System.Windows.Forms.MenuItem();
			this.miAddToContextMenu01 = new System.Windows.Forms.MenuItem();
			this.miAddToContextMenu02 = new System.Windows.Forms.MenuItem();
			this.miAddToContextMenu03 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miAddLocation = new System.Windows.Forms.MenuItem();
			this.miDeleteLocation = new System.Windows.Forms.MenuItem();
			this.miRenameLocation = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miTimeCorrection = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// tvLocation
			// 
			this.tvLocation.HideSelection = false;
			this.tvLocation.ImageList = this.imageList1;
			this.tvLocation.Location = new System.Drawing.Point(8, 8);
			this.tvLocation.Name = "tvLocation";
			this.tvLocation.Size = new System.Drawing.Size(200, 248);
			this.tvLocation.Sorted = true;
			this.tvLocation.TabIndex = 2;
			this.tvLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvLocation_MouseDown);
			this.tvLocation.evUnInitMenuPopup += new LocationTree.DelInitMenuPopup(this.tvLocation_evUnInitMenuPopup);
			this.tvLocation.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvLocation_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenu01
			// 
			this.contextMenu01.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.miSetClock,
																						  this.miAddToContextMenu,
																						  this.menuItem2,
																						  this.miAddLocation,
																						  this.miDeleteLocation,
																						  this.miRenameLocation,
																						  this.menuItem1,
																						  this.miTimeCorrection});
			this.contextMenu01.Popup += new System.EventHandler(this.contextMenu01_Popup);
			// 
			// miSetClock
			// 
			this.miSetClock.Index = 0;
			this.miSetClock.Text = "Set Clock";
			this.miSetClock.Select += new System.EventHandler(this.miSetClock_Select);
			// 
			// miAddToContextMenu
			// 
			this.miAddToContextMenu.Index = 1;
			this.miAddToContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.miAddToContextMenu01,
																								this.miAddToContextMenu02,
																								this.miAddToContextMenu03});
			this.miAddToContextMenu.Text = "Add to Context Menu";
			// 
			// miAddToContextMenu01
			// 
			this.miAddToContextMenu01.Index = 0;
			this.miAddToContextMenu01.Text = "Menu01";
			this.miAddToContextMenu01.Click += new System.EventHandler(this.miAddToContextMenu01_Click);
			// 
			// miAddToContextMenu02
			// 
			this.miAddToContextMenu02.Index = 1;
			this.miAddToContextMenu02.Text = "Menu02";
			this.miAddToContextMenu02.Click += new System.EventHandler(this.miAddToContextMenu02_Click);
			// 
			// miAddToContextMenu03
			// 
			this.miAddToContextMenu03.Index = 2;
			this.miAddToContextMenu03.Text = "Menu03";
			this.miAddToContextMenu03.Click += new System.EventHandler(this.miAddToContextMenu03_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// miAddLocation
			// 
			this.miAddLocation.Index = 3;
			this.miAddLocation.Text = "Add Location as Copy of Selected Location";
			this.miAddLocation.Click += new System.EventHandler(this.miAddLocation_Click);
			// 
			// miDeleteLocation
			// 
			this.miDeleteLocation.Index = 4;
			this.miDeleteLocation.Text = "Delete Location";
			this.miDeleteLocation.Click += new System.EventHandler(this.miDeleteLocation_Click);
			// 
			// miRenameLocation
			// 
			this.miRenameLocation.Index = 5;
			this.miRenameLocation.Text = "Rename Location";
			this.miRenameLocation.Click += new System.EventHandler(this.miRenameLocation_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 6;
			this.menuItem1.Text = "-";
			// 
			// miTimeCorrection
			// 
			this.miTimeCorrection.Index = 7;
			this.miTimeCorrection.Text = "Time Correction for Selected Locatioon";
			this.miTimeCorrection.Click += new System.EventHandler(this.miTimeCorrection_Click);
			// 
			// LocationSelector
			// 
			this.Controls.Add(this.tvLocation);
			this.Name = "LocationSelector";
			this.Size = new System.Drawing.Size(224, 264);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// GenTree appends nodes without clearing the tree, so each call to Init adds another full
		/// set of roots.
		/// </summary>
		public void Init(PrilaZo.InterfSc.IMain main, LocationDb locationDb, IDataDoc ddoc)
		{
			this.locationDb = locationDb;
			this.main = main;
			this.ddoc = ddoc;
			GenTree();
		}
		public string ClockNameSelected
		{
			get {return clockNameSelected; }
			set {clockNameSelected = value; }
		}

		/// <summary>
		/// Builds Local and Utc, then one node per region, the countries listed for that region
		/// under it, and under each country every time table key whose Region and Country both
		/// match. Example: key (Europe, France, Paris) becomes node Paris under France under
		/// Europe, with the key as its Tag. Own-defined locations get image 3 and standard ones
		/// image 2; the tree is Sorted, so insertion order does not set display order. Region and
		/// country nodes get no Tag.
		/// </summary>
		private void GenTree()
		{
			tvLocation.BeginUpdate();
			LocationTreeNode tnLocal = new LocationTreeNode("Local",
				LocationTreeNode.NodeIdents_.local, 2, 2);
			tnLocal.Tag = locationDataLocal;
			tvLocation.Nodes.Add(tnLocal);
			LocationTreeNode tnUtc = new LocationTreeNode("Utc (Universal Time)",
				LocationTreeNode.NodeIdents_.utc, 2, 2);
			tnUtc.Tag = locationDataUtc;
			tvLocation.Nodes.Add(tnUtc);

			TimeTable tt = locationDb.TimeTable;
			RegionCollection regions = tt.Regions;
			RegionCountriesCollection rcc = tt.RegionsCountries;
			foreach(string region in regions)
			{
				LocationTreeNode tnRegion = new LocationTreeNode(region,
					LocationTreeNode.NodeIdents_.region, 0, 0);
				tvLocation.Nodes.Add(tnRegion);
				foreach(RegionCountries rcItem in rcc)
				{
					if (region == rcItem.Region)
					{
						foreach(string country in rcItem.Countries)
						{
							LocationTreeNode tnCountry = new LocationTreeNode(country,
								LocationTreeNode.NodeIdents_.country, 1, 1);
							tnRegion.Nodes.Add(tnCountry);
							foreach(TimeTableKey ttk in tt.Keys)
								if ((ttk.Region == region) && (ttk.Country == country))
							{
								int icon = 2;
								TimeTableValue ttv = tt[ttk];
								if (ttv.OwnDefinedLocation)
									icon = 3;
								LocationTreeNode tnLocation = new LocationTreeNode(ttk.Location,
									LocationTreeNode.NodeIdents_.location, icon, icon);
								tnCountry.Nodes.Add(tnLocation);
								tnLocation.Tag = ttk;
							}
						}
					}
				}
			}

			tvLocation.EndUpdate();
		}
		public void CollapseAll()
		{
			tvLocation.CollapseAll();
		}

		public void UnSelect()
		{
			tvLocation.SelectedNode = null;
		}

		/// <summary>
		/// Any selection change, by mouse, by keyboard or by code such as AddLocation, raises
		/// evTvAfterSelection and then the selection events.
		/// </summary>
		private void tvLocation_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			LocationTreeNode tn = (LocationTreeNode)e.Node;
			evTvAfterSelection(this, tn);
			SendSelectionEvent();
		}

		/// <summary>
		/// Clicks == 1 ignores the mouse-down of a double click.
		/// </summary>
		private void tvLocation_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)  // select+click erzeugt ein kurzes click-mouse-down-Ereignis
		{
			if (e.Clicks == 1)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					// sends mouse-down and mouse-up to Treeview => selects node under mouse
					uint lParam = (uint)e.Y;
					lParam <<=16;
					uint lParam02 = (uint)e.X;
					// Keeps only the low word of x; a negative X cast to uint would otherwise fill
					// the high word and overwrite y.
					lParam02 &= 0xffff;

					lParam |= lParam02;
					SendMessage(tvLocation.Handle, WM_LBUTTONDOWN, MK_LBUTTON, lParam);
					SendMessage(tvLocation.Handle, WM_LBUTTONUP, MK_LBUTTON, lParam);

					// After the synthetic click this is the node under the pointer; when nothing
					// is selected, no menu is shown.
					LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
					if (tn == null)
						return;

					contextMenu01.Show(tvLocation, new Point(e.X, e.Y));
				}
				else
				{
					// A left click on the node that is already selected raises no AfterSelect, so
					// the selection events are sent here as well.
					if (e.Button == System.Windows.Forms.MouseButtons.Left)
						SendSelectionEvent();
				}
			}
		}

		/// <summary>
		/// Listeners are first reset with false and null, so any other kind of node, or no
		/// selection, leaves them in the unselected state. Location nodes then also get the full
		/// name; Local and Utc get only evLocationSelected(true), and only while a clock name is
		/// set.
		/// </summary>
		private void SendSelectionEvent()
		{
			if (evLocationSelected != null) evLocationSelected.Invoke(false);
			if (evLocationSelected02 != null) evLocationSelected02.Invoke(null);

			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;

			if ((tn.NodeIdent_ == LocationTreeNode.NodeIdents_.location)
				|| (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.local)
				|| (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.utc))
			{

				if (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.location)  // Location bedeutet: das entspricht im Unterschied zu Local oder Utc der Datenstruktur LocationData
				{
					if ((evLocationSelected != null) && (clockNameSelected != null) && (clockNameSelected.Length > 0)) evLocationSelected.Invoke(true);
					
					if (evLocationSelected02 != null)
					{
						string fullLocationName = FullLocationName(tn);
						evLocationSelected02.Invoke(fullLocationName);
					}
				}
				else  // Local oder Utc bedeutet: das ist nicht so Location wie bei anderen Mitgliedern, sondern ist LocationData
				{
					if ((evLocationSelected != null) && (clockNameSelected != null) && (clockNameSelected.Length > 0)) evLocationSelected.Invoke(true);
				}
			}
		}
		/// <summary>
		/// Returns null for region and country nodes. For a location node it relies on the node
		/// being exactly two levels below a region node, as GenTree and AddLocation place it, e.g.
		/// "Europe / France / Paris"; Local and Utc return their own text.
		/// </summary>
		string FullLocationName(LocationTreeNode tn)
		{
			if (tn == null)
				return null;
			else
			{
				if (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.region)
					return null;
				if (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.country)
					return null;
				if (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.location)  // Location bedeutet: das entspricht im Unterschied zu Local oder Utc der Datenstruktur LocationData
				{
					return
						tn.Parent.Parent.Text + " / " +
						tn.Parent.Text + " / " +
						tn.Text;
				}
				else
				{
					if ((tn.NodeIdent_ == LocationTreeNode.NodeIdents_.local)
						|| (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.utc))
						return tn.Text;
					else
						return null;
				}
			}
		}


		/// <summary>
		/// Only location, Local and Utc nodes are acted on; both branches forward clockNameSelected
		/// to SetClockDirect(string), which does nothing while no clock name is set.
		/// </summary>
		public void SetClockDirect()  // bei Explorer-like Mittelcklick auf Clock setzt dieser Code die Location
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;

			if ((tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) &&
			(tn.NodeIdent_ != LocationTreeNode.NodeIdents_.local) &&
			(tn.NodeIdent_ != LocationTreeNode.NodeIdents_.utc))
				return;

			if (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.location)
				SetClockDirect(clockNameSelected);
			else
				SetClockDirect(clockNameSelected);
		}

		/// <summary>
		/// Rebuilds the Set Clock submenu: unhooks and disposes the old items, then adds one
		/// LocationMenuItem per clock, named by its ClockName.
		/// </summary>
		private void PrepareSetClockMenu()
		{
			miSetClock.Enabled = true;

			EventHandler clickHandler = new EventHandler(miSetClockItem_Click);
			EventHandler selectHandler = new EventHandler(miSetClockItem_Select);
			// Loops over a copy, so the live collection is not walked while its items are unhooked
			// and disposed.
			MenuItem [] arrMi = new MenuItem[miSetClock.MenuItems.Count];
			miSetClock.MenuItems.CopyTo(arrMi, 0);
			foreach(MenuItem mi in arrMi)
			{
				mi.Click -= clickHandler;
				mi.Select -= selectHandler;
				mi.Dispose();
			}
			miSetClock.MenuItems.Clear();

			// The item handlers later look the clock up by the item's Text, so each item's text
			// must be a name the ScManager indexer accepts.
			IScManager scMgr = main.CombinedClock.ScManager;
			foreach(ISingleClock scItem in scMgr)
			{
				LocationMenuItem lmi = new LocationMenuItem(scItem.ScProp.ClockName);
				lmi.Click += clickHandler;
				lmi.Select += selectHandler;
				miSetClock.MenuItems.Add(lmi);
			}
			miSetClock.Enabled = false;
			miSetClock.Enabled = true;
		}

		/// <summary>
		/// Region and country nodes disable every item. Location nodes enable add, time correction,
		/// add-to-menu and Set Clock, and enable delete and rename only for own-defined entries.
		/// Local and Utc keep only Set Clock. With no selection nothing is changed.
		/// </summary>
		private void contextMenu01_Popup(object sender, System.EventArgs e)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;

			if ((tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) &&
				(tn.NodeIdent_ != LocationTreeNode.NodeIdents_.local) &&
				(tn.NodeIdent_ != LocationTreeNode.NodeIdents_.utc))
			{
				miAddLocation.Enabled = false;
				miDeleteLocation.Enabled = false;
				miRenameLocation.Enabled = false;
				miTimeCorrection.Enabled = false;
				miSetClock.Enabled = false;
				miAddToContextMenu.Enabled = false;
			}
			else
			{
				if (tn.NodeIdent_ == LocationTreeNode.NodeIdents_.location)
				{
					TimeTableKey key = (TimeTableKey)tn.Tag;
					TimeTableValue ttv = locationDb.TimeTable[key];
					miAddLocation.Enabled = true;
					if (ttv.OwnDefinedLocation)
					{
						miDeleteLocation.Enabled = true;
						miRenameLocation.Enabled = true;
					}
					else
					{
						miDeleteLocation.Enabled = false;
						miRenameLocation.Enabled = false;
					}
					miTimeCorrection.Enabled = true;
					miAddToContextMenu.Enabled = true;
					// Menu set Clock
					PrepareSetClockMenu();
				}
				else
				{
					miAddLocation.Enabled = false;
					miDeleteLocation.Enabled = false;
					miRenameLocation.Enabled = false;
					miTimeCorrection.Enabled = false;
					miAddToContextMenu.Enabled = false;

					PrepareSetClockMenu();
				}
			}
		}

		private void miAddLocation_Click(object sender, System.EventArgs e)
		{
			AddLocation(this);
		}

		/// <summary>
		/// Adds an own-defined copy of the selected location under the same country node. It
		/// returns false when nothing is selected, the node is not a location or the dialog is
		/// cancelled. The new entry keeps the template's time zone name and correction offset, but
		/// its short name is empty.
		/// </summary>
		public bool AddLocation(Control parent)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return false;
			if (tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) return false;
			TimeTableKey key = (TimeTableKey)tn.Tag;

			// Names already used under this region and country are passed to the dialog as the
			// ones the new name must not match; input is limited to 13 characters.
			string[] locations = locationDb.TimeTable.Locations(key.Region, key.Country);

			NameForm nameForm = new NameForm(locations);
			nameForm.Text = "Enter Location Form";
			nameForm.Message = "Please enter a name for the location."
				+ " This name must be new and must not exist under Continent/Country: ";
			nameForm.StartPosition = FormStartPosition.CenterParent;
			nameForm.ShowInTaskbar = false;
			nameForm.MaxLength = 13;
			DialogResult dr = nameForm.ShowDialog(parent);
			if (dr != DialogResult.OK) return false;
			string location = nameForm.EnteredName;

			TimeTableKey ttk = new TimeTableKey(key.Region, key.Country, location);
			TimeTableValue ttMaster = locationDb.TimeTable[key];
			TimeTableValue ttv = new TimeTableValue("", ttMaster.TZoneName,
				true, ttMaster.TimeCorrectionOffset);
			
			// The table entry is added before the tree node, so the node's Tag always names an
			// existing key; selecting the new node raises AfterSelect.
			locationDb.TimeTable.Add(ttk, ttv);

			LocationTreeNode newTn = new LocationTreeNode(location,
				LocationTreeNode.NodeIdents_.location, 3, 3);
			newTn.Tag = ttk;

			tn.Parent.Nodes.Add(newTn);
			tvLocation.SelectedNode = newTn;
			return true;
		}

		/// <summary>
		/// Only own-defined locations can be removed; the entry and the node are removed together
		/// before evLocationDeleted is raised.
		/// </summary>
		private void miDeleteLocation_Click(object sender, System.EventArgs e)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;
			if (tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) return;
			TimeTableKey key = (TimeTableKey)tn.Tag;
			TimeTableValue ttv = locationDb.TimeTable[key];
			if (!ttv.OwnDefinedLocation) return; // Security: prohibit deleting standard locations
			locationDb.TimeTable.Remove(key);
			tn.Parent.Nodes.Remove(tn);

			if (evLocationDeleted != null) evLocationDeleted.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// A rename swaps the key: the new entry is added before the old one is removed, and the
		/// node is replaced because its Tag key changes. Time zone, own-defined flag and correction
		/// carry over, but the short name becomes empty. Selecting the new node raises AfterSelect
		/// before evLocationRenamed(old, new).
		/// </summary>
		private void miRenameLocation_Click(object sender, System.EventArgs e)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;
			if (tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) return;
			TimeTableKey key = (TimeTableKey)tn.Tag;
			TimeTableValue ttv = locationDb.TimeTable[key];
			if (!ttv.OwnDefinedLocation) return; // Security: prohibit renaming standard locations

			string[] locations = locationDb.TimeTable.Locations(key.Region, key.Country);

			NameForm nameForm = new NameForm(locations);
			nameForm.Text = "Enter Location Form";
			nameForm.Message = "Please enter a name for the location."
				+ " This name must be new and must not exist under Continent/Country: ";
			nameForm.StartPosition = FormStartPosition.CenterParent;
			nameForm.ShowInTaskbar = false;
			nameForm.MaxLength = 13;
			DialogResult dr = nameForm.ShowDialog(this);
			if (dr != DialogResult.OK) return;
			string location = nameForm.EnteredName;

			TimeTableKey keyNew = new TimeTableKey(key.Region, key.Country, location);
			TimeTableValue ttvNew = new TimeTableValue("", ttv.TZoneName, ttv.OwnDefinedLocation,
				ttv.TimeCorrectionOffset);
			locationDb.TimeTable.Add(keyNew, ttvNew);
			locationDb.TimeTable.Remove(key);
			LocationTreeNode tnNew = new LocationTreeNode(location,
				LocationTreeNode.NodeIdents_.location, 3, 3);
			tnNew.Tag = keyNew;
			tn.Parent.Nodes.Add(tnNew);
			tn.Parent.Nodes.Remove(tn);
			tvLocation.SelectedNode = tnNew;

			if (evLocationRenamed != null) evLocationRenamed.Invoke(key, keyNew);
		}

		/// <summary>
		/// Opens the correction dialog for the selected location with its corrected and uncorrected
		/// UTC offsets, plus a copy of its data with a zero correction. On OK only the entry's
		/// correction offset is replaced.
		/// </summary>
		private void miTimeCorrection_Click(object sender, System.EventArgs e)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;
			if (tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) return;
			TimeTableKey key = (TimeTableKey)tn.Tag;
			LocationData ld = locationDb.LocationData(key);

			TimeTableValue ttv = locationDb.TimeTable[key];
			bool standardLocation = ! ttv.OwnDefinedLocation;


			LocationData ldZero = new LocationData(ld.Region, ld.Country, ld.Location, ld.ShortLocationName,
				ld.TimeZone, ld.OwnDefinedLocation, new TimeSpan(0));

			
			TimeSpan tsTZ = ld.TimeZone.UtcOffset;
			TimeSpan tsCorr = ld.TimeCorrectionOffset;
			// Effective offset is zone offset plus correction, e.g. +01:00 and +00:15 give +01:15.
			TimeSpan tsUtcCorr = tsTZ + tsCorr;

			// these are the effective displayed values
			double utcOffsetCorrected = Utils01.UtcOffsetToDouble(tsUtcCorr);
			double utcOffsetNotCorrected = Utils01.UtcOffsetToDouble(tsTZ);

			TimeCorrectionDlg dlg = new TimeCorrectionDlg(key, utcOffsetCorrected,
				utcOffsetNotCorrected, ldZero, ddoc);
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.ShowInTaskbar = false;
			dlg.StandardLocation = standardLocation;
			DialogResult dr = dlg.ShowDialog(this);
			if (dr != DialogResult.OK) return;
			double correctedUtcCorr = dlg.UtcCorrection;
			TimeSpan tsCorrectedOffset = Utils01.UtcOffsetFromDouble(correctedUtcCorr);

			
			// The entry is read again after the dialog, so the rebuilt value keeps its current
			// short name, zone name and own-defined flag and changes only the offset.
			TimeTableValue ttv2 = locationDb.TimeTable[key];
			locationDb.TimeTable[key] = new TimeTableValue(ttv2.ShortLocationName, ttv2.TZoneName,
				ttv2.OwnDefinedLocation, tsCorrectedOffset);

			if (evTimeCorrection != null) evTimeCorrection.Invoke(this, key);
		}

		/// <summary>
		/// Adds the selected location's data to one of the three location menus of the data
		/// document; when Add returns false a message is shown.
		/// </summary>
		void AddToContextMenu(LocationMenuId locationMenuId)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;
			if (tn.NodeIdent_ != LocationTreeNode.NodeIdents_.location) return;
			TimeTableKey key = (TimeTableKey)tn.Tag;
			LocationData ld = locationDb.LocationData(key);

			bool success =
				ddoc.LocationMenuManager.Add(locationMenuId, ld.Copy());
			if (!success)
			{
				MessageBox.Show(ParentForm, "This Location is yet in the menu");
			}
		}

		private void miAddToContextMenu01_Click(object sender, System.EventArgs e)
		{
			AddToContextMenu(LocationMenuId.menu01);
		}

		private void miAddToContextMenu02_Click(object sender, System.EventArgs e)
		{
			AddToContextMenu(LocationMenuId.menu02);
		}

		private void miAddToContextMenu03_Click(object sender, System.EventArgs e)
		{
			AddToContextMenu(LocationMenuId.menu03);
		}

		/// <summary>
		/// Clears the marker border on every clock of the combined clock.
		/// </summary>
		private void DeselectAllClocks()
		{
			IScManager scMgr = main.CombinedClock.ScManager;
			foreach(ISingleClock sc in scMgr)
				sc.ScProp.ShowMarkerBorder = false;
		}

		private void miSetClock_Select(object sender, System.EventArgs e)
		{
			DeselectAllClocks();
		}

		/// <summary>
		/// Hover highlighting: only the clock named by the hovered item keeps a marker border.
		/// </summary>
		private void miSetClockItem_Select(object sender, System.EventArgs e)
		{
			DeselectAllClocks();
			IScManager scMgr = main.CombinedClock.ScManager;
			MenuItem mi = (MenuItem)sender;
			string clockName = mi.Text;
			ISingleClock sc = (scMgr[clockName]);
			sc.ScProp.ShowMarkerBorder = true;
		}

		/// <summary>
		/// Local and Utc nodes carry their LocationData directly, location nodes a TimeTableKey
		/// resolved through the database. A node with no Tag throws; the popup already disables Set
		/// Clock for region and country nodes. The chosen clock's name is passed on with
		/// evLocationChanged.
		/// </summary>
		private void miSetClockItem_Click(object sender, System.EventArgs e)
		{
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;
            object node_tag = tn.Tag;
			LocationData locData = null;
			if (node_tag is LocationData)
				locData = (LocationData)node_tag;
			else if (node_tag is TimeTableKey)
				locData = locationDb.LocationData((TimeTableKey)node_tag);
			if (node_tag == null)
				throw new ApplicationException("LocationSelector : ContextMenu_Popup : selected Node has no Data");
			
			MenuItem mi = (MenuItem)sender;
			string clockName = mi.Text;
			ISingleClock sc = (main.CombinedClock.ScManager[clockName]);
			sc.LocationData = locData;

			// Update Option Data
			if (evLocationChanged != null) evLocationChanged.Invoke(clockName);
		}

		/// <summary>
		/// Resolves the node's data the same way as miSetClockItem_Click, but raises
		/// evLocationChanged with null instead of a clock name.
		/// </summary>
		private void SetClockDirect(string clockName)
		{
			if ((clockName == null) || (clockName.Length == 0)) return;
			LocationTreeNode tn = (LocationTreeNode)tvLocation.SelectedNode;
			if (tn == null)
				return;
            object node_tag = tn.Tag;
			LocationData locData = null;
			if (node_tag is LocationData)
				locData = (LocationData)node_tag;
			else if (node_tag is TimeTableKey)
				locData = locationDb.LocationData((TimeTableKey)node_tag);
			if (node_tag == null)
				throw new ApplicationException("LocationSelector : ContextMenu_Popup : selected Node has no Data");

			ISingleClock sc = (main.CombinedClock.ScManager[clockName]);
			sc.LocationData = locData;

			// Update Option Data
			if (evLocationChanged != null) evLocationChanged.Invoke(null);
		}

		private void tvLocation_evUnInitMenuPopup(int wparam)
		{
			// wparam carries the handle of the menu being closed; when it is the "Set Clock"
			// submenu, the hover highlighting set by miSetClockItem_Select is removed, and the
			// clock reported by evGetSelectedClock gets its marker back.
			if (miSetClock.Handle == new IntPtr(wparam))  // "Set Clock" Menu deactivated
				DeselectAllClocks();

			// This runs for every menu that closes, not only Set Clock; without a subscriber no
			// marker is restored.
			if (evGetSelectedClock != null)
			{
				ISingleClock sc = evGetSelectedClock.Invoke();
				if (sc == null)
					return;
				else
					sc.ScProp.ShowMarkerBorder = true;
			}
		}

	}
}
