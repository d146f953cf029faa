/*
 * Builds the shared right-click menu and dialog handling for the two clock windows, which derive
 * from this form and supply the designer dialogs, opacity changes and IMain access by overriding
 * the virtual members. Init stores the startup arguments and InitBase02 creates the DataDoc, which
 * keeps the start position of each dialog. Each dialog opens from the menu, is held in a field
 * while open, and on its closed event saves its location to DataDoc, clears the field and restores
 * opacity. Moving or resizing the form resets the stored positions to (-100,-100), so the next
 * dialog is placed by DlgPositioner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PrilaZo.Uni;
using PrilaZo.Interf02;
using PrilaZo.CalendarComp01;
using PrilaZo.OptionsComp01;
using PrilaZo.OptionsComp01.Alarm;
using PrilaZo.Designer;
using PrilaZo.DesignerListClock;
using PrilaZo.LocationDbComp01.LocationMenu;
using PrilaZo.TourWizardComp01;
using PrilaZo.WorldClock.Tour;
using PrilaZo.InterfSc;
using PrilaZo.pc;

namespace PrilaZo.WorldClock
{
	/// <summary>
	/// Menu items and dialogs are only enabled or opened while their matching field is null, so at
	/// most one instance of each dialog exists per form.
	/// </summary>
	public class ClockBaseForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem miOptions;
		private System.Windows.Forms.MenuItem miDesigns;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miLocations01;
		private System.Windows.Forms.MenuItem miLocations02;
		private System.Windows.Forms.MenuItem miLocations03;
		private System.Windows.Forms.MenuItem miAlarms;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miMinimize;
		private System.Windows.Forms.MenuItem miExit;

		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem miSendComment;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem miRegister;
		private System.Windows.Forms.MenuItem miHelp;
		/// <summary>
		/// Its text is set each time the menu pops up, from mainDoc.ClockModel.
		/// </summary>
		private System.Windows.Forms.MenuItem miShowClock;
		/// <summary>
		/// Standard Win32 message and system-command values, compared in WndProc against m.Msg and
		/// m.WParam.
		/// </summary>
		private const int WM_SYSCOMMAND = 0x0112;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_CLOSE = 0xF060;
		private const int SC_RESTORE = 0xF120;
		private const int SC_DEFAULT = 0xF160;
		private const int WM_WINDOWPOSCHANGING = 0x0046;
		private const int WM_UNINITMENUPOPUP = 0x0125;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Menu handlers read this field; when it is null the location and alarm menus and the
		/// Timer / Alarm item are disabled.
		/// </summary>
		protected ISingleClock selectedSingleClock;

		/// <summary>
		/// Holds the saved dialog start positions, where X == -100 means the position must be
		/// recalculated.
		/// </summary>
		protected DataDoc dataDoc;
		protected DlgPositioner dlgPositioner;
		protected PrilaZo.InterfSc.IMainForm mainForm;
		protected PrilaZo.InterfSc.IMainDoc mainDoc;
		protected bool clockVisibleTemp;
		protected string optionDataFilePath;

		/// <summary>
		/// While this is true, or inCreate is true, location and size changes keep the saved dialog
		/// positions.
		/// </summary>
		protected bool inInit;
		private bool inCreate;
		private System.Windows.Forms.MenuItem miTools;
		private System.Windows.Forms.MenuItem miTimerAlarm;
		private System.Windows.Forms.MenuItem miTimeConversion;
		private System.Windows.Forms.MenuItem miMonthCalendar;
		private System.Windows.Forms.MenuItem miTour;
		private System.Windows.Forms.MenuItem miYearCalendar;
		private TourActionManager tourActionManager;

		protected string dataFileName;
		protected string dsnFileName;
		protected bool clockDefine;
		protected Point clockStartPosition;

		/// <summary>
		/// Set when the context menu pops up and cleared when Windows reports the menu closed
		/// (WM_UNINITMENUPOPUP).
		/// </summary>
		protected bool contextMenuPopup;
		private System.Windows.Forms.MenuItem miAllLocations;
		protected OptionDialog opDlg = null;
		/// <summary>
		/// Flags for dialogs that are not held in a field; each is true only while its menu handler
		/// is running.
		/// </summary>
		bool aboutDlgOpend = false;
		bool registerDlgOpend = false;
		bool sendCommentDlgOpend = false;
		protected TimeCalculatorForm timeCalcForm = null;
		protected MonthCaledarForm monthCalendarDlg = null;
		protected YearCaledarForm yearCalendarDlg = null;
		protected AlarmDlg alarmDlg = null;
		TourDlg tourDlg = null;

		public ClockBaseForm()
		{
			InitializeComponent();
			// The positioner is tied to this form, so its computed dialog locations depend on
			// where this form is.
			dlgPositioner = new DlgPositioner(this);
		}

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

		/// <summary>
		/// Fills the context menu with 18 top-level items, indexes 0 to 17 in display order; items
		/// whose text is "-" show as separators. The three location items and the alarm item get no
		/// click handler here, because their submenus are rebuilt on every popup.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.miOptions = new System.Windows.Forms.MenuItem();
			this.miDesigns = new System.Windows.Forms.MenuItem();
			this.miTools = new System.Windows.Forms.MenuItem();
			this.miTimeConversion = new System.Windows.Forms.MenuItem();
			this.miTimerAlarm = new System.Windows.Forms.MenuItem();
			this.miMonthCalendar = new System.Windows.Forms.MenuItem();
			this.miYearCalendar = new System.Windows.Forms.MenuItem();
			this.miTour = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miLocations01 = new System.Windows.Forms.MenuItem();
			this.miLocations02 = new System.Windows.Forms.MenuItem();
			this.miLocations03 = new System.Windows.Forms.MenuItem();
			this.miAlarms = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miShowClock = new System.Windows.Forms.MenuItem();
			this.miMinimize = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.miSendComment = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.miRegister = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
						this.miOptions,
						this.miDesigns, this.miTools, this.miTour,
						this.menuItem2,
						this.miLocations01,
						this.miLocations02,
						this.miLocations03,
						this.miAlarms,
						this.menuItem1,
						this.miShowClock,
						this.miMinimize,
						this.miExit,
						this.menuItem4,
						this.miSendComment,
						this.miAbout,
						this.miRegister,
						this.miHelp});
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup_1);
			// 
			// miOptions
			// 
			this.miOptions.Index = 0;
			this.miOptions.Text = "Options";
			this.miOptions.Click += new System.EventHandler(this.miOptions_Click);
			// 
			// miDesigns
			// 
			this.miDesigns.Index = 1;
			this.miDesigns.Text = "Designs";
			this.miDesigns.Click += new System.EventHandler(this.miDesigns_Click);
			// 
			// miTools
			// 
			this.miTools.Index = 2;
			this.miTools.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
						this.miTimeConversion,
						this.miTimerAlarm,
						this.miMonthCalendar,
						this.miYearCalendar});
			this.miTools.Text = "Tools";
			this.miTools.Select += new EventHandler(miTools_Select);
			// 
			// miTimeConversion
			// 
			this.miTimeConversion.Index = 0;
			this.miTimeConversion.Text = "Time Conversion";
			this.miTimeConversion.Click += new EventHandler(miTimeConversion_Click_1);
			// 
			// miTimerAlarm
			// 
			this.miTimerAlarm.Index = 1;
			this.miTimerAlarm.Text = "Timer / Alarm";
			this.miTimerAlarm.Click += new System.EventHandler(this.miTimerAlarm_Click);
			// 
			// miMonthCalendar
			// 
			this.miMonthCalendar.Index = 2;
			this.miMonthCalendar.Text = "Month Calendar";
			this.miMonthCalendar.Click += new System.EventHandler(miMonthCalendar_Click);
			// 
			// miYearCalendar
			// 
			this.miYearCalendar.Index = 3;
			this.miYearCalendar.Text = "Year Calendar";
			this.miYearCalendar.Click += new System.EventHandler(miYearCalendar_Click_1);
			// 
			// miTour
			// 
			this.miTour.Index = 3;
			this.miTour.Text = "Tour";
			this.miTour.Click += new System.EventHandler(miTour_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// miLocations01
			// 
			this.miLocations01.Index = 5;
			this.miLocations01.Text = "Locations 01";
			// 
			// miLocations02
			// 
			this.miLocations02.Index = 6;
			this.miLocations02.Text = "Locations 02";
			// 
			// miLocations03
			// 
			this.miLocations03.Index = 7;
			this.miLocations03.Text = "Locations 03";
			// 
			// miAlarms
			// 
			this.miAlarms.Index = 8;
			this.miAlarms.Text = "Alarm";

			// 
			// menuItem1
			// 
			this.menuItem1.Index = 9;
			this.menuItem1.Text = "-";
			this.miShowClock.Index = 10;
			this.miShowClock.Text = "Show";
			this.miShowClock.Click += new System.EventHandler(this.miShowClock_Click);
			this.miMinimize.Index = 11;
			this.miMinimize.Text = "Minimize";
			this.miMinimize.Click += new System.EventHandler(this.miMinimize_Click);
			// 
			// miExit
			// 
			this.miExit.Index = 12;
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 13;
			this.menuItem4.Text = "-";
			// 
			// miSendComment
			// 
			this.miSendComment.Index = 14;
			this.miSendComment.Text = "Send Your Comment";
			this.miSendComment.Click += new EventHandler(miSendComment_Click);
			// 
			// miAbout
			// 
			this.miAbout.Index = 15;
			this.miAbout.Text = "About";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// miRegister
			// 
			this.miRegister.Index = 16;
			this.miRegister.Text = "Register";
			this.miRegister.Click += new System.EventHandler(this.miRegister_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 17;
			this.miHelp.Text = "Help";
			this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
			// 
			// ClockBaseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 342);
			this.Name = "ClockBaseForm";
			this.Text = "ClockBaseForm";
		}
		/// <summary>
		/// Base forms return null, and that null is what the time calculator and alarm dialog
		/// receive unless a derived form overrides this.
		/// </summary>
		protected virtual IMain GetIMain()
		{
			return null;
		}
		/// <summary>
		/// Only stores the arguments; dataDoc stays null until InitBase02 is called, and until then
		/// OnLocationChanged and OnSizeChanged do nothing.
		/// </summary>
		public virtual void Init(PrilaZo.InterfSc.IMainForm mainForm, PrilaZo.InterfSc.IMainDoc mainDoc, bool showInTaskbar, 
			string dataFileName, string dsnFileName, bool clockDefine, Point clockStartPosition, bool startTour)
		{
			this.dataFileName = dataFileName;
			this.dsnFileName = dsnFileName;
			this.clockDefine = clockDefine;
			this.clockStartPosition = clockStartPosition;
			this.mainForm = mainForm;
			this.mainDoc = mainDoc;
			this.ShowInTaskbar = showInTaskbar;

		}
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// The cast throws InvalidCastException unless the runtime type of the form implements
		/// IMain.
		/// </summary>
		protected void InitBase02()
		{
			this.dataDoc = new DataDoc((IMain)this, mainDoc);
		}
		/// <summary>
		/// Resets every saved dialog position so each dialog is placed by the positioner the next
		/// time it opens.
		/// </summary>
		protected void ReInitDlgStartPositions()
		{
			dataDoc.OptionStartPosition = new Point(-100, -100);
			dataDoc.DsnStartPosition = new Point(-100, -100);
			dataDoc.MonthCalendarStartPosition = new Point(-100, -100);
			dataDoc.YearCalendarStartPosition = new Point(-100, -100);
			dataDoc.TimeCalculatorStartPositon = new Point(-100, -100);
			dataDoc.TimerDlgStartPosition = new Point(-100, -100);
		}

		protected virtual DesignsDlg DsnDlg
		{
			get
			{
				return null;
			}

		}
		protected virtual ListClockDesigner ListClockDsnDlg
		{
			get
			{
				return null;
			}

		}
		public virtual bool CornerFormVisible
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// True while any dialog of this form is held open, while a flag-tracked dialog is running,
		/// or while a derived form reports its corner form visible.
		/// </summary>
		protected bool DlgOpend
		{
			get
			{
				return opDlg != null || DsnDlg != null || ListClockDsnDlg != null ||
					timeCalcForm != null || alarmDlg != null ||
					monthCalendarDlg != null || yearCalendarDlg != null || aboutDlgOpend || registerDlgOpend || sendCommentDlgOpend || CornerFormVisible;
			}
		}
		public bool ClockVisibleTemp
		{
			get
			{
				return clockVisibleTemp;
			}
			set
			{
				clockVisibleTemp = value;
			}
		}
		protected virtual string MenuDesignString
		{
			get
			{
				return "";
			}
		}
		public virtual ClockModels ClockModel
		{
			get
			{
				return ClockModels.Undef;
			}
		}

		/// <summary>
		/// Runs before the menu is shown: it lowers opacity (restored in WndProc on
		/// WM_UNINITMENUPOPUP) and sets each item's text and enabled state from the current dialogs
		/// and clock mode.
		/// </summary>
		private void contextMenu_Popup_1(object sender, System.EventArgs e)
		{
			this.contextMenuPopup = true;
			SetOpacity(false);

			this.miDesigns.Text = MenuDesignString;
			this.miOptions.Enabled = opDlg == null;
			// Graphic clock windows check their design dialog and list clock windows check the
			// list designer, since each derived form overrides only its own property.
			if(this is WorldClockForm)
				this.miDesigns.Enabled = DsnDlg == null;
			else
				this.miDesigns.Enabled = ListClockDsnDlg == null;

			// The text names what miShowClock_Click will do. In GraphicAndListMode the click
			// switches to the other single mode, which closes this window.
			switch(mainDoc.ClockModel)
			{
				case ClockModels.GraphicMode :
					this.miShowClock.Text = "Show List Clock";
					break;

				case ClockModels.ListMode :
					this.miShowClock.Text = "Show Graphic Clock";
					break;

				case ClockModels.GraphicAndListMode :
					this.miShowClock.Text = "Close this Window";
					break;
			}

			if(selectedSingleClock == null)
			{
				this.miLocations01.Enabled = false;
				this.miLocations02.Enabled = false;
				this.miLocations03.Enabled = false;
				this.miAlarms.Enabled = false;
			}
			else
			{
				//*****ｺﾝﾃｷｽﾄﾒﾆｭｰに地域名を設定する
				SetLocationContextMenu(miLocations01, LocationMenuId.menu01);
				SetLocationContextMenu(miLocations02, LocationMenuId.menu02);
				SetLocationContextMenu(miLocations03, LocationMenuId.menu03);
				//*****ｺﾝﾃｷｽﾄﾒﾆｭｰにアラームを設定する
				SetContextMenuAlarm(miAlarms);
				
			}

		}
		/// <summary>
		/// Runs when the Tools item is selected, before its submenu shows, so each tool can only be
		/// started again after its dialog has closed.
		/// </summary>
		private void miTools_Select(object sender, EventArgs e)
		{
			this.miTimeConversion.Enabled = this.timeCalcForm == null;
			// The alarm item is also disabled while the time calculator has its own alarm dialog
			// open, which keeps two alarm editors from being open at once.
			this.miTimerAlarm.Enabled = this.alarmDlg == null && (this.timeCalcForm == null || !this.timeCalcForm.AlarmDlgOpend);
			this.miMonthCalendar.Enabled = this.monthCalendarDlg == null;
			this.miYearCalendar.Enabled = this.yearCalendarDlg == null;

			if(selectedSingleClock == null)
				this.miTimerAlarm.Enabled = false;
		}
		/// <summary>
		/// Rebuilds one location submenu on each popup: "All Locations" at index 0, a separator at
		/// index 1, then the items added by LocationMenuManager, all sharing the miLocation_Click
		/// handler.
		/// </summary>
		private void SetLocationContextMenu(MenuItem miLocations, LocationMenuId locationMenuId)
		{
			miLocations.Enabled = true;

			EventHandler ehLoc = new EventHandler(miLocation_Click);

			MenuItem[] items = new MenuItem[miLocations.MenuItems.Count];
			// Copying the items into an array first lets the loop dispose each old item without
			// enumerating the live collection it came from.
			miLocations.MenuItems.CopyTo(items, 0);
			foreach (var item in items)
			{
				item.Click -= ehLoc;
				item.Dispose();
			}
			miLocations.MenuItems.Clear();

			//***Add AllLocations
			miAllLocations = new MenuItem("All Locations");
			// Break starts a new menu column at this item.
			this.miAllLocations.Break = true;
			this.miAllLocations.Click += ehLoc;
			//*** Add 'All Locations' to the second MenuItemCollection.
			miLocations.MenuItems.Add(miAllLocations);

			//*****Add setting miudiコマンドが動作しないので破線を入れて回避****
			MenuItem mi = new MenuItem();
			mi.Text = "-";
			miLocations.MenuItems.Add(mi);
			dataDoc.LocationMenuManager.SetMenuItems(locationMenuId, miLocations, ehLoc);
			
			// The submenu leaves this method enabled; setting false then true sets Enabled again
			// after the items were replaced.
			miLocations.Enabled = false;
			miLocations.Enabled = true;
		}
		/// <summary>
		/// A menu item that carries its ITimerTime, so the click handler knows which alarm to stop
		/// without a lookup.
		/// </summary>
		private class MenuItemAlarm : MenuItem
		{
			ITimerTime timerTime;
			public MenuItemAlarm(string text, ITimerTime timerTime) : base(text)
			{
				this.timerTime = timerTime;
			}
			public ITimerTime TimerTime
			{
				get
				{
					return this.timerTime;
				}
			}
		}

		/// <summary>
		/// With no timers the item is disabled and its old submenu is kept. Otherwise one "Stop
		/// Alarm : " entry is built per timer. For example, with two timers of which only the
		/// second has Raised true, two entries are added and only the second can be clicked.
		/// </summary>
		private void SetContextMenuAlarm(MenuItem miAlarms)
		{
			if(selectedSingleClock.ScTimer.Count == 0)
				miAlarms.Enabled = false;
			else
			{
				miAlarms.Enabled = true;
				EventHandler ehAlarm = new EventHandler(miAlarm_Click);

				MenuItem[] items = new MenuItem[miAlarms.MenuItems.Count];
				miAlarms.MenuItems.CopyTo(items, 0);
				foreach (var item in items)
				{
					item.Click -= ehAlarm;
					item.Dispose();
				}
				miAlarms.MenuItems.Clear();

				IScTimer scTimer = selectedSingleClock.ScTimer;
				string menuTitle;
				MenuItemAlarm menuItemAlarm;

				foreach(ITimerTime timerTime in scTimer)
				{
					menuTitle = "Stop Alarm : " + timerTime.Remark;
					menuItemAlarm = new MenuItemAlarm(menuTitle, timerTime);
					if(timerTime.Raised == false)
						menuItemAlarm.Enabled = false;
					else
						menuItemAlarm.Enabled = true;
					menuItemAlarm.Click += ehAlarm;
					miAlarms.MenuItems.Add(menuItemAlarm);
				}
				miAlarms.Enabled = false;
				miAlarms.Enabled = true;
			}
		}
		/// <summary>
		/// Index 0 is the "All Locations" entry built in SetLocationContextMenu. Any other clicked
		/// item is cast to LocationMenuItem, and its location is assigned to the selected clock.
		/// </summary>
		private void miLocation_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			if (mi.Index == 0)
			{
				// OpenOptions(0) does not call SetPanel, because only indexes above zero do, so a
				// newly opened dialog shows its default panel. A dialog that is already open is
				// switched to panel 0.
				if (opDlg == null)
					OpenOptions(0);
				else
					opDlg.SetPanel(0);
				return;
			}
			else
			{
				LocationMenuItem lmi = (LocationMenuItem) sender;
				selectedSingleClock.LocationData = lmi.LocationData;
			}
		}
		private void miAlarm_Click(object sender, System.EventArgs e)
		{
			MenuItemAlarm menuItemAlarm = (MenuItemAlarm)sender;
			// Raised is cleared before StopAlarm, so the next popup shows this entry disabled.
			menuItemAlarm.TimerTime.Raised = false;
			selectedSingleClock.StopAlarm(menuItemAlarm.TimerTime);
		}

		private void opDlg_evOptionDlgClosed(object sender, System.EventArgs e)
		{
			// The closing location is saved first so the next OpenOptions reopens the dialog
			// there, unless the form moves in between.
			dataDoc.OptionStartPosition = opDlg.Location;
			opDlg = null;
			SetOpacity(true);
		}
		private void opDlg_evCtrlMouseEnter(object sender, System.EventArgs e)
		{
			SetOpacity02(true);
		}
		private void opDlg_evCtrlMouseLeave(object sender, System.EventArgs e)
		{
			SetOpacity02(false);
		}

		/// <summary>
		/// A panelIndex of zero or less leaves the dialog on its default panel. The menu passes -1.
		/// </summary>
		private void OpenOptions(int panelIndex)
		{
			SetOpacity(false);
			string clockName = null;
			if(selectedSingleClock != null)
				clockName = selectedSingleClock.ScProp.ClockName;
			opDlg = new OptionDialog((IMain)this, dataDoc, clockName, mainForm);
			opDlg.Text = (this is WorldClockForm ? "Graphic Clock - Options" : "List Clock - Options");
			opDlg.evOptionDlgClosed += new EventHandler(opDlg_evOptionDlgClosed);
			opDlg.evCtrlMouseEnter += new EventHandler(opDlg_evCtrlMouseEnter);
			opDlg.evCtrlMouseLeave += new EventHandler(opDlg_evCtrlMouseLeave);

			// Only X is tested against the marker. For example, after the form moves,
			// OptionStartPosition is (-100,-100) and Calc places the dialog relative to the form;
			// if the user then closes it at (300,200), the next open uses (300,200).
			if(dataDoc.OptionStartPosition.X == -100)
			{
				opDlg.Location = dlgPositioner.Calc(opDlg.Bounds);
			}
			else
			{
				opDlg.Location = dataDoc.OptionStartPosition;
			}

			// Setting Owner keeps the modeless dialog above this form and tied to it.
			opDlg.Owner = this;
			opDlg.Show();

			if(panelIndex > 0)
				opDlg.SetPanel(panelIndex);
		}
		private void miOptions_Click(object sender, System.EventArgs e)
		{
			OpenOptions(-1);
		}
		protected virtual void ShowDesign()
		{
		}

		/// <summary>
		/// Opacity is lowered here; the derived ShowDesign is then responsible for restoring it.
		/// </summary>
		private void miDesigns_Click(object sender, System.EventArgs e)
		{
			this.SetOpacity(false);
			ShowDesign();
		}
		protected void MinimizeClock()
		{
			mainForm.MinimizeClocks();
		}
		protected void RestoreClock()
		{
			mainForm.ShowClocks();
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			mainForm.Exit();
		}

		private void miMinimize_Click(object sender, System.EventArgs e)
		{
			MinimizeClock();
		}

		/// <summary>
		/// The flag and the lowered opacity last only for the duration of the ShowAbout call, so
		/// DlgOpend sees the dialog as open only while that call runs.
		/// </summary>
		private void miAbout_Click(object sender, System.EventArgs e)
		{
			aboutDlgOpend = true;
			SetOpacity(false);
			mainForm.RgD.ShowAbout((System.Windows.Forms.Form)this);
			aboutDlgOpend = false;
			SetOpacity(true);

		}
		protected virtual bool ShowRegister(bool trialEnd)
		{
			return false;
		}
		private void miRegister_Click(object sender, System.EventArgs e)
		{
			registerDlgOpend = true;
			SetOpacity(false);
			ShowRegister(false);
			registerDlgOpend = false;
			SetOpacity(true);
		}
		/// <summary>
		/// Only Win32Exception, raised when no program can open the path, is caught and reported;
		/// other exceptions from Process.Start propagate.
		/// </summary>
		private void miHelp_Click(object sender, System.EventArgs e)
		{
			string helpFilePath = mainForm.HelpPath;
			try
			{
				System.Diagnostics.Process.Start(helpFilePath);

			}
			catch(System.ComponentModel.Win32Exception )
			{
				MessageBox.Show("You have no programm associated with window help");

			}
		}
		private void ShowSendComment()
		{
			sendCommentDlgOpend = true;
			SetOpacity(false);

			Feedback feedback = new Feedback();
			// ShowDialog blocks until the feedback window closes, so sendCommentDlgOpend stays
			// true for exactly that time.
			feedback.ShowDialog(this);
			feedback.Dispose();
			feedback = null;

			sendCommentDlgOpend = false;
			SetOpacity(true);
		}
		private void miSendComment_Click(object sender, EventArgs e)
		{
			ShowSendComment();
		}

		private void miTimeConversion_Click_1(object sender, System.EventArgs e)
		{
			ShowTimeCalculator();
		}
		protected virtual IScManager CurrentScManager
		{
			get
			{
				return null;
			}
		}

		private void timeCalcForm_evDlgClosed(object sender, System.EventArgs e)
		{
			dataDoc.TimeCalculatorStartPositon = timeCalcForm.Location;
			timeCalcForm = null;
			SetOpacity(true);
		}
		/// <summary>
		/// Follows the same open pattern as OpenOptions: name of the selected clock if any, a saved
		/// or calculated location, Owner set to this form, then a modeless Show.
		/// </summary>
		protected void ShowTimeCalculator()
		{
			SetOpacity(false);
			string clockName = null;
			if(selectedSingleClock != null)
				clockName = selectedSingleClock.ScProp.ClockName;
			timeCalcForm = new TimeCalculatorForm(CurrentScManager, clockName, GetIMain(), mainForm);
			timeCalcForm.Text = (this is WorldClockForm ? "Graphic Clock - Time Calculator" : "List Clock - Time Calculalator");
			timeCalcForm.Init(null);
			timeCalcForm.evDlgClosed += new EventHandler(timeCalcForm_evDlgClosed);
			if(this.dataDoc.TimeCalculatorStartPositon.X == -100)
			{
				timeCalcForm.Location = dlgPositioner.Calc(timeCalcForm.Bounds);
			}
			else
			{
				timeCalcForm.Location = dataDoc.TimeCalculatorStartPositon;
			}
			timeCalcForm.Owner = this;
			timeCalcForm.Show();
		}

		private void monthCalendarDlg_evDlgClosed(object sender, System.EventArgs e)
		{
			dataDoc.MonthCalendarStartPosition = monthCalendarDlg.Location;
			monthCalendarDlg = null;
			SetOpacity(true);
		}
		/// <summary>
		/// The dialog is created without any clock data; only its location is managed here.
		/// </summary>
		private void miMonthCalendar_Click(object sender, System.EventArgs e)
		{
			SetOpacity(false);
			monthCalendarDlg = new MonthCaledarForm();
			monthCalendarDlg.evDlgClosed += new EventHandler(monthCalendarDlg_evDlgClosed);
			if(this.dataDoc.MonthCalendarStartPosition.X == -100)
			{
				monthCalendarDlg.Location = dlgPositioner.Calc(monthCalendarDlg.Bounds);
			}
			else
			{
				monthCalendarDlg.Location = dataDoc.MonthCalendarStartPosition;
			}
			monthCalendarDlg.Owner = this;
			monthCalendarDlg.Show();
		}

		private void yearCalendarDlg_evDlgClosed(object sender, System.EventArgs e)
		{
			dataDoc.YearCalendarStartPosition = yearCalendarDlg.Location;
			yearCalendarDlg = null;
			SetOpacity(true);
		}
		private void miYearCalendar_Click_1(object sender, System.EventArgs e)
		{
			SetOpacity(false);
			yearCalendarDlg = new YearCaledarForm();
			yearCalendarDlg.evDlgClosed += new EventHandler(yearCalendarDlg_evDlgClosed);
			if(this.dataDoc.YearCalendarStartPosition.X == -100)
			{
				yearCalendarDlg.Location = dlgPositioner.Calc(yearCalendarDlg.Bounds);
			}
			else
			{
				yearCalendarDlg.Location = dataDoc.YearCalendarStartPosition;
			}
			yearCalendarDlg.Owner = this;
			yearCalendarDlg.Show();
		}

		private void alarmDlg_evDlgClosed(object sender, System.EventArgs e)
		{
			dataDoc.TimerDlgStartPosition = alarmDlg.Location;
			alarmDlg = null;
			SetOpacity(true);

		}
		public bool AlarmDlgOpend
		{
			get
			{
				return this.alarmDlg != null;
			}
		}
		/// <summary>
		/// Returns at once with no clock selected, because the alarm dialog is initialised with
		/// selectedSingleClock. FormStartPosition.Manual makes the Location assigned below take
		/// effect when the dialog is shown.
		/// </summary>
		private void miTimerAlarm_Click(object sender, System.EventArgs e)
		{
			if(selectedSingleClock == null)return;
			SetOpacity(false);
			alarmDlg = new AlarmDlg();
			alarmDlg.Text = (this is WorldClockForm ? "Graphic Clock - Alarm Settings" : "List Clock - Alarm Settings");
			alarmDlg.StartPosition = FormStartPosition.Manual;
			alarmDlg.Init(GetIMain(), selectedSingleClock);
			alarmDlg.evDlgClosed += new EventHandler(alarmDlg_evDlgClosed);
			if(this.dataDoc.TimerDlgStartPosition.X == -100)
			{
				alarmDlg.Location = dlgPositioner.Calc(alarmDlg.Bounds);
			}
			else
			{
				alarmDlg.Location = this.dataDoc.TimerDlgStartPosition;
			}
			alarmDlg.Owner = this;
			alarmDlg.Show();
		}

		/// <summary>
		/// Clearing both references lets the next tour start with a new dialog and action manager.
		/// </summary>
		private void tourDlg_evClosed(object sender, EventArgs e)
		{
			tourDlg = null;
			tourActionManager = null;
		}
		private void miTour_Click(object sender, EventArgs e)
		{
			StartTour(false);
		}
		/// <summary>
		/// Each call creates a new dialog and manager and places the dialog at a fixed (20,20)
		/// screen position rather than using the positioner.
		/// </summary>
		protected void StartTour(bool userRestricted)
		{
			tourDlg = new TourDlg();
			tourActionManager = new TourActionManager(mainForm, tourDlg);
			tourDlg.StartPosition = FormStartPosition.Manual;

			tourDlg.evClosed += new EventHandler(tourDlg_evClosed);
			tourDlg.Init(tourActionManager, mainForm, userRestricted);
			tourDlg.Location = new Point(20,20);
			tourDlg.Show();

		}
		public virtual bool HideButtonVisible
		{
			set
			{
			}
		}
		protected virtual bool SysMinimizedClicked()
		{
			return false;
		}
		protected virtual bool SysRestoreClicked()
		{
			return false;
		}
		/// <summary>
		/// Handles the context menu closing and the title bar minimize and restore commands; every
		/// other message goes to the base handler once.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case WM_UNINITMENUPOPUP:
					// WParam carries the handle of the menu being closed. Base handling runs
					// first, then opacity is restored, and the return keeps the message from
					// reaching base.WndProc a second time.
					if(this.contextMenu.Handle == m.WParam)
					{
						base.WndProc(ref m);
						SetOpacity(true);
						contextMenuPopup = false;
						m.Result = (System.IntPtr)0;
						return;

					}
					break;

				case WM_SYSCOMMAND:
					// When the derived form returns true from its hook it has handled the minimize
					// itself, so the message is consumed and the window is not minimized by the
					// default handling.
					if(m.WParam == (IntPtr)SC_MINIMIZE)
					{//右上のMinmizeボタン
						if(SysMinimizedClicked() == false)
							break;
						m.Result = (System.IntPtr)0;
						return;					
					}
					else if(m.WParam == (IntPtr)SC_RESTORE)
					{
						// Restoring from maximized always gets default handling; only restores
						// from other states are offered to SysRestoreClicked.
						if(this.WindowState == FormWindowState.Maximized)
							break;
						if(SysRestoreClicked() == false)
							break;
						m.Result = (System.IntPtr)0;
						return;					
					}
					break;
			}

			base.WndProc(ref m);
		}
		protected override void OnCreateControl()
		{
			// Mono scales the form before OnLoad and reports its unchanged location after it, while
			// the window is created: no move by the user, so the dialog positions are kept.
			inCreate = true;
			base.OnCreateControl();
			inCreate = false;
		}
		/// <summary>
		/// A move makes every saved dialog position relative to the old form location, so all of
		/// them are reset to the marker and recalculated on next open.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged (e);

			if(dataDoc == null || inInit || inCreate)return;

			dataDoc.OptionStartPosition = new Point(-100,-100);
			dataDoc.DsnStartPosition = new Point(-100, -100);
			dataDoc.MonthCalendarStartPosition = new Point(-100, -100);
			dataDoc.YearCalendarStartPosition = new Point(-100, -100);
			dataDoc.TimeCalculatorStartPositon = new Point(-100, -100);
			dataDoc.TimerDlgStartPosition = new Point(-100,-100);
			
		}
		/// <summary>
		/// Resizing resets the positions for the same reason, with the same guards against init,
		/// creation and a missing dataDoc.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			if(inInit || inCreate || dataDoc == null)return;
			
			dataDoc.OptionStartPosition = new Point(-100,-100);
			dataDoc.DsnStartPosition = new Point(-100,-100);
			dataDoc.MonthCalendarStartPosition = new Point(-100, -100);
			dataDoc.YearCalendarStartPosition = new Point(-100, -100);
			dataDoc.TimeCalculatorStartPositon = new Point(-100, -100);
			dataDoc.TimerDlgStartPosition = new Point(-100,-100);
		}
		protected virtual void SetOpacity(bool on)
		{
		}

		protected virtual void SetOpacity02(bool on)
		{
		}

		/// <summary>
		/// In either single mode the click shows both clocks. In GraphicAndListMode it switches to
		/// the mode of the other clock, which closes this window.
		/// </summary>
		private void miShowClock_Click(object sender, System.EventArgs e)
		{

			bool isGraphicClock = this is WorldClockForm;
			switch (mainDoc.ClockModel)
			{
				case PrilaZo.InterfSc.ClockModels.GraphicMode:
					ShowBoth();
					break;
				case PrilaZo.InterfSc.ClockModels.ListMode:
					ShowBoth();
					break;
				case PrilaZo.InterfSc.ClockModels.GraphicAndListMode:
					if (isGraphicClock)
						ShowListClock();
					else
						ShowGraphicClock();
					break;

			}

		}

		/// <summary>
		/// Sets the combined mode first, then asks the main form to show the window type that is
		/// not this one.
		/// </summary>
		private void ShowBoth()
		{
			mainDoc.ClockModel = PrilaZo.InterfSc.ClockModels.GraphicAndListMode;
			if(this is WorldClockForm)
			{
				mainForm.ShowListClock(true);
			}
			else if(this is ListClockForm)
			{
				mainForm.ShowGraphicClock();
			}
		}



		/// <summary>
		/// From the graphic clock this shows the list clock before closing the graphic clock, so a
		/// clock stays on screen even if the close does not take place.
		/// </summary>
		private void ShowListClock()
		{
			mainDoc.ClockModel = PrilaZo.InterfSc.ClockModels.ListMode;
			//Closingされるかどうかは自分でチェックすることにした
			if (this is ListClockForm)
				mainForm.CloseGraphicClock();
			//Clossingされない場合がありうる(Optionダイアログが開いていたら)
			else
			{
				mainForm.ShowListClock(true);
				mainForm.CloseGraphicClock();
			}

		}
		/// <summary>
		/// Mirrors ShowListClock, with the two window types swapped.
		/// </summary>
		private void ShowGraphicClock()
		{
			mainDoc.ClockModel = PrilaZo.InterfSc.ClockModels.GraphicMode;


			//Closingされるかどうかは自分でチェックすることにした
			if (this is WorldClockForm)
				mainForm.CloseListClock();
			//Clossingされない場合がありうる(Optionダイアログが開いていたら)
			else
			{
				mainForm.ShowGraphicClock();
				mainForm.CloseListClock();
			}

		}




		/// <summary>
		/// Calls Close on each dialog that is still referenced; the fields are cleared only by each
		/// dialog's own closed handler.
		/// </summary>
		protected void CloseAllDialogs()
		{
			if(opDlg != null)
				opDlg.Close();
			if(DsnDlg != null)
				DsnDlg.Close();
			if(ListClockDsnDlg != null)
				ListClockDsnDlg.Close();
			if(timeCalcForm != null)
				timeCalcForm.Close();
			if(alarmDlg != null)
				alarmDlg.Close();
			if(monthCalendarDlg != null)
				monthCalendarDlg.Close();
			if(yearCalendarDlg != null)
				yearCalendarDlg.Close();
		}
		/// <summary>
		/// Owned dialogs follow this form's visibility, so hiding the clock hides its open dialogs
		/// and showing it shows them again.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			HideAllDialogs(Visible);
		}
		protected void HideAllDialogs(bool on)
		{
			if (opDlg != null)
				opDlg.Visible = on;
			if (DsnDlg != null)
				DsnDlg.Visible = on;
			if (ListClockDsnDlg != null)
				ListClockDsnDlg.Visible = on;
			if (timeCalcForm != null)
				timeCalcForm.Visible = on;
			if (alarmDlg != null)
				alarmDlg.Visible = on;
			if (monthCalendarDlg != null)
				monthCalendarDlg.Visible = on;
			if (yearCalendarDlg != null)
				yearCalendarDlg.Visible = on;
		}
	}
}
