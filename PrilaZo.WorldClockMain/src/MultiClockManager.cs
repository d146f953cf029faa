/*
 * Keeps one graphic clock window and one list clock window, which is either permanent or
 * temporary, and opens, closes, hides and restores them on request from the main form, tray menu
 * items and the notify icon. A left click on the icon shows the clocks for a while and starts a
 * timer whose tick hides them again. A double click switches them between shown for good and
 * hidden, and a right click hides temporarily shown clocks at once. The flags clockStableVisible
 * and clocksVisible are shared by all these handlers and hold the current state.
 * mainDoc.ShowInTrayBarX decides whether hiding means setting Visible to false or minimizing the
 * window.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Drawing;
using PrilaZo.Uni.AlarmBeeps;

using PrilaZo.InterfSc;
using PrilaZo.WorldClock;
using PrilaZo.Uni;

/**
  WorldClockMain is an assembly contains main code for WorldClock application.
 */
namespace PrilaZo.WorldClockMain
{
	/// <summary> Responsible for clock displaying in different forms and position. </summary>
	public class MultiClockManager
	{
		#region Dll imports
		/// <summary>
		/// Called only with SW_RESTORE, to restore a minimized clock window from its handle.
		/// </summary>
		[DllImport("user32.dll" )]
		public static extern uint ShowWindow(IntPtr hWnd, int nCmndShow);

		const int SW_RESTORE = 9;
		#endregion
    
	  #region Consructors
    /// <summary>
    /// The handler attached to the static AlarmBeep.evAlarmBlink keeps this instance reachable for
    /// as long as it stays subscribed.
    /// </summary>
    public MultiClockManager(MainForm mainForm, NotifyIcon notifyIcon, ContextMenu contextMenu, MainDoc mainDoc, 
		  Timer tmNotifyIcon, Timer tmDoubleClick, bool defineClock)
		{
			this.defineClock = defineClock;
			this.mainForm = mainForm;
			this.notifyIcon = notifyIcon;
			this.contextMenu = contextMenu;
			this.mainDoc = mainDoc;
			this.tmNotifyIcon = tmNotifyIcon;
			
			notifyIcon.MouseDown += new MouseEventHandler(notifyIcon1_MouseDown);

			notifyIcon.DoubleClick += new EventHandler(notifyIcon1_DoubleClick);
			tmNotifyIcon.Tick += new EventHandler(tmNotifyIcon_Tick);

			// 20.01.21:
			// Hendler for alarm signal:
			AlarmBeep.evAlarmBlink += new AlarmBeep.DelAlarmBlink(alarm_blink);
		}
		#endregion
    
		#region public members - used from from MainForm
		internal void ShowClockModel(ClockModels clockModel) { ShowClockModel(clockModel, false); }

		/// <summary>
		/// Every case passes the inverse of ShowInTrayBarX as showInTaskbar, so clocks kept in the
		/// tray stay off the taskbar. GraphicAndListMode never starts the tour.
		/// </summary>
		internal void ShowClockModel(ClockModels clockModel, bool showTour)
		{
			switch(clockModel)
			{
				case ClockModels.GraphicMode:
					ShowGraphicClock(!mainDoc.ShowInTrayBarX, showTour);
					break;
				case ClockModels.ListMode:
					ShowListClock(true, !mainDoc.ShowInTrayBarX);
					break;
				case ClockModels.GraphicAndListMode:
					ShowGraphicClock(!mainDoc.ShowInTrayBarX, false);
					ShowListClock(true, !mainDoc.ShowInTrayBarX);
					if(graphicClock!= null) graphicClock.TopMost = graphicClock.TopMost;
					break;
			}
		}

    internal void ShowGraphicClock() { ShowGraphicClock(null, null, Utils01.undefinedPoint); }

    internal IMain ShowGraphicClock(string dataFileName, string dsnFileName, Point clockStartPosition) 
		{ 
			return ShowGraphicClock(!mainDoc.ShowInTrayBarX, dataFileName, dsnFileName, clockStartPosition, false); 
		}

		private void ShowGraphicClock(bool showInTaskbar, bool showTour) { ShowGraphicClock(showInTaskbar, null, null, Utils01.undefinedPoint, showTour); }

		/// <summary>
		/// Returns the new form only when it creates one. If a graphic clock already exists, it
		/// only updates ShowInTaskbar and returns null, so a null result means the clock was
		/// already open.
		/// </summary>
		private IMain ShowGraphicClock(bool showInTaskbar, string dataFileName, string dsnFileName, Point clockStartPosition, bool startTour)
		{
			if(graphicClock == null) // nove forme se otvaraju samo u slucaju da ne postoji graphic forma
			{
				// nove forme se otvaraju samo u slucaju da ne postoji graphic forma
				graphicClock = new WorldClockForm();
				graphicClock.Init(mainForm, mainDoc, showInTaskbar, dataFileName, dsnFileName, defineClock, clockStartPosition, startTour);

				// 11.03.21:
				// Mono moves a shown form out of sight when it loses its owner (Owner = null below, or
				// the owner's Dispose), so the list clock is left without one.
				// if (listClock != null) listClock.Owner = graphicClock;
				
				graphicClock.Show();
				return graphicClock;
			}
			else
			{
				graphicClock.ShowInTaskbar = showInTaskbar;
				return null;
			}
		}

		internal bool ExistGraphicClock { get { return graphicClock == null ? false : true; } }
    internal void CloseGraphicClock()
    {
		  if(graphicClock != null) 
		  {
			  // 10.02.21:
			  // Da ne bi dolazilo do 'this is null ...' na zoom out
			  if (listClock != null) 
			  {
				  // WinForms closes owned forms together with their owner, so clearing Owner first
				  // keeps the list clock open after the graphic clock closes.
				  listClock.Owner = null;
				  listClock.Activate();
			  }

			  graphicClock.Close();
			  graphicClock = null;
		  }
		}

    internal void ShowListClock(bool permanent) { ShowListClock(permanent, null, null, Utils01.undefinedPoint); }

		internal IMain ShowListClock(bool permanent, string dataFileName, string dsnFileName, Point clockStartPosition) 
		{ 
			return ShowListClock(permanent, !mainDoc.ShowInTrayBarX, dataFileName, dsnFileName, clockStartPosition); 
		}

		internal bool ExistListClock { get { return listClock == null ? false : true; } }

		private void ShowListClock(bool permanent, bool showInTaskbar) { ShowListClock(permanent, showInTaskbar, null, null, Utils01.undefinedPoint); }

		/// <summary>
		/// Only creating a new permanent form returns it; every other path returns null. With
		/// permanent set and a temporary form open, the temporary form is promoted to permanent
		/// instead of opening a second one. A temporary form is created only when neither list form
		/// exists, and it ignores the file names and start position.
		/// </summary>
		private IMain ShowListClock(bool permanent, bool showInTaskbar, string dataFileName, string dsnFileName, Point clockStartPostion)
		{
			if(permanent == true)
			{
				if(listClockTemp == null)
				{
					// Prvo otvaranje:
					if(listClock == null)  
					{
						listClock = new ListClockForm();
						listClock.Init(mainForm, mainDoc, showInTaskbar, dataFileName, dsnFileName, defineClock, clockStartPostion, false);

						// 11.03.21: (left without an owner, see ShowGraphicClock)
						// if(graphicClock != null) listClock.Owner = graphicClock;
						listClock.Show();
						return listClock;
					}
					// Forma je vec otvorena
					else
					{
						listClock.ShowInTaskbar = showInTaskbar;

						return null;
					}

				}
				else
				{
					// privremena forma postoji i permanent forma ne postoji
					// u ovom slucaju permanent forma preuzima vrednosti privremene forme
					if(listClock == null)
					{
						listClock = listClockTemp;
						listClockTemp = null;
						listClock.ShowInTaskbar = showInTaskbar;
						return null;
					}
				}
			}
			else // if permanent == false // Privremena forma
			{
				// Privremena forma se otvara samo ukoliko ne postoji permanent (listClock) forma.
				if(listClock == null && listClockTemp == null)
				{
					listClockTemp = new ListClockForm();
					listClockTemp.Init(mainForm, mainDoc, showInTaskbar, null, null, defineClock, Utils01.undefinedPoint, false);
					listClockTemp.Show();

					return null;
				}
			}

			return null;
		}

    internal void CloseListClock() { CloseListClock(false); }
    
    internal void CloseListClock(bool dontCloseApplication)
    {
      // The flag stays true only for the length of this call, so CloseIfNoGraphicClock, if it runs
      // while the form closes, leaves the main form open.
      this.dontCloseApplication = dontCloseApplication;
			// Closes just one form: the permanent one if present, otherwise the temporary one.
			if(listClock != null) 
			{
				listClock.Owner = null; // 11.03.21:
				listClock.Close();
				listClock = null;
			}
			else if(listClockTemp != null) 
			{
				listClockTemp.Close();
				listClockTemp = null;
			}

      this.dontCloseApplication = false;
    }
 
    /// <summary>
    /// Drops the reference to the permanent list form if there is one, otherwise the temporary one.
    /// It then demotes GraphicAndListMode to GraphicMode and closes the main form once no graphic
    /// clock remains, unless CloseListClock has suppressed that.
    /// </summary>
    internal void CloseIfNoGraphicClock()
    {
			// 11.03.21:
			if(listClock != null) listClock = null;
		  else if(listClockTemp != null) listClockTemp = null;

		  // 10.02.29:
			if(mainDoc.ClockModel == ClockModels.GraphicAndListMode) mainDoc.ClockModel = ClockModels.GraphicMode;

      // 28.11.20:
		  // Uzrok pojave mainForm-a je zatvaranje listClock prozora nakon zatvaranja graphicClock prozora.
      if(!dontCloseApplication && graphicClock == null) mainForm.Close();
    }


		internal bool ClockStableVisible { get { return clockStableVisible; } }
		
		public void MinimizeClocks()
		{
			// In tray mode the windows are hidden. Otherwise they are minimized so that they stay
			// on the taskbar.
			if(mainDoc.ShowInTrayBarX == true)
			{
				if(graphicClock != null)  graphicClock.Visible = false;
				if(listClockTemp != null)  listClockTemp.Visible = false;
				if(listClock != null)  listClock.Visible = false;
			}
			else
			{
				if(graphicClock != null && listClock == null)  graphicClock.WindowState = FormWindowState.Minimized;
				else if(graphicClock != null && listClock != null)
				{
					graphicClock.WindowState = FormWindowState.Minimized;
					listClock.WindowState = FormWindowState.Minimized;
				}
				else if(graphicClock == null && listClock != null)  listClock.WindowState = FormWindowState.Minimized;
				if(listClockTemp != null)  listClockTemp.WindowState = FormWindowState.Minimized;
			}

			// Marks every form as temporarily visible and clears both flags, so the next show or
			// double click treats the clocks as hidden.
			clockStableVisible = false;
			if(graphicClock != null)  graphicClock.ClockVisibleTemp = true;
			if(listClock != null)  listClock.ClockVisibleTemp = true;
			if(listClockTemp != null)  listClockTemp.ClockVisibleTemp = true;

			clocksVisible = false;
		}

		public void ShowClocks()
		{
			// Does nothing when the clocks are already shown for good.
			if(clockStableVisible == false)
			{
				clockStableVisible = true;

				if(graphicClock != null)  graphicClock.ClockVisibleTemp = false;
				if(listClock != null)  listClock.ClockVisibleTemp = false;
				if(listClockTemp != null)  listClockTemp.ClockVisibleTemp = false;

				ShowClockTopMost(true);
			}
		}

		internal void ClocksToTop()
		{
			if(graphicClock != null) 
			{
				// Setting TopMost to true and then back to its old value lifts the window above
				// the others without leaving it topmost.
				bool top = graphicClock.TopMost;
				graphicClock.TopMost = true;
				graphicClock.TopMost = top;
				// Under X the toggle only asks the window manager for the state; this raises the window.
				graphicClock.BringToFront();
			}
			if(listClock != null)  
			{
				bool top = listClock.TopMost;
				listClock.TopMost = true;
				listClock.TopMost = top;
				listClock.BringToFront();
			}
		}
		
		// 22.11.20:
		private void ShowClockTopMost(bool setVisible) { clocksVisible = true; ShowClockForms(true, setVisible);}

		private void ShowClockForms(bool topMost, bool setVisible)
		{
			// In tray mode all forms are shown through Visible and each one is activated.
			// Otherwise they are restored through ShowWindow. When both graphic and list clocks
			// exist, only the graphic clock is activated, and the temporary list form is never
			// activated.
			if(mainDoc.ShowInTrayBarX == true) // Kada je graphicClock prikazan u tray baru
			{
				if(graphicClock != null) ShowClockForm(graphicClock, topMost, setVisible, false, true);
				if(listClock != null) ShowClockForm(listClock, topMost, setVisible, false, true);
				if(listClockTemp != null) ShowClockForm(listClockTemp, topMost, setVisible, false, true);
			}
			else
			{
				if(graphicClock != null && listClock == null) ShowClockForm(graphicClock, topMost, setVisible, true, true);
				else if(graphicClock != null && listClock != null)
				{
					ShowClockForm(graphicClock, topMost, setVisible, true, true);
					ShowClockForm(listClock, topMost, setVisible, true, false);
				}
				else if(graphicClock == null && listClock != null) ShowClockForm(listClock, topMost, setVisible, true, true);

				if(listClockTemp != null) ShowClockForm(listClockTemp, topMost, setVisible, true, false);
			}
		}

		private void ShowClockForm(Form clockForm, bool topMost, bool setVisible, bool useMinimize, bool activate)
		{
			// The else belongs to the useMinimize test, so nothing is shown when setVisible is
			// false.
			if(setVisible == true) 
				if(useMinimize == true) ShowWindow(clockForm.Handle, SW_RESTORE);
				else  clockForm.Visible = true;

			if(topMost == true)
			{
				bool top = clockForm.TopMost;
				clockForm.TopMost = true;
				clockForm.TopMost = top;
				clockForm.BringToFront();
			}

			if(activate == true) clockForm.Activate();
		}

		// 22.11.20:
		private bool HideButtonVisible
		{
			set
			{
				// Postavlja se samo u slucaju da clock forme postoje:
				if(graphicClock != null) graphicClock.HideButtonVisible = value;
				if(listClock != null) listClock.HideButtonVisible = value;
				if(listClockTemp != null) listClockTemp.HideButtonVisible = value;
			}
		}
		#endregion

		#region private memebers - event handling

    private void notifyIcon1_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// HideTempClock(false) stops the pending timer without hiding anything. The double click
		/// then works as a toggle: temporarily shown or hidden clocks become shown for good, and
		/// clocks already shown for good are minimized.
		/// </summary>
		private void DoDoubleClick()
		{
			HideTempClock(false);

			// 22.11.20: Privremena forma je spremna za zamenu
			if(clockStableVisible == false)
			{
				clockStableVisible = true;
        
				if(graphicClock != null) graphicClock.ClockVisibleTemp = false;
				if(listClock != null) listClock.ClockVisibleTemp = false;
				if(listClockTemp != null) listClockTemp.ClockVisibleTemp = false;

				// Windows that are already up are raised but not shown again.
				if(clocksVisible == false) ShowClockTopMost(true);
				else ShowClockTopMost(false);
			}
			else MinimizeClocks();
		}
   
		/// <summary> Shows a temporary clock for predefined time. </summary>
    private void notifyIcon1_MouseDown(object sender, MouseEventArgs e)
		{
			// A double click arrives as a MouseDown with Clicks equal to 2.
			if(e.Clicks == 2) DoDoubleClick();
	    else if(e.Clicks == 1) 
      if(e.Button == MouseButtons.Left)
			{
			  // Clearing timerBreak lets the coming tick hide the clocks.
			  timerBreak = false;
				// ShowClockTempTime is in seconds. For example, 5 gives an interval of 5000 ms.
				tmNotifyIcon.Interval = mainDoc.ShowClockTempTime * 1000;

				// 22.11.20:
        if(clocksVisible == false)
				{
				  // The hide button is turned off only when the clocks were hidden, so clocks
				  // brought up only for this click show no hide button.
				  HideButtonVisible = false;
				  ShowClockTopMost(true);
				}
				else ShowClockTopMost(false);

				// Stopping and then starting the timer restarts the countdown when the user clicks
				// again.
				tmNotifyIcon.Stop();
				tmNotifyIcon.Start();
			}
			 else if(e.Button == MouseButtons.Right) // 17.11.20:
			 {
				 // Setting timerBreak makes a tick that is still pending do nothing, and the
				 // clocks are hidden now instead.
				 timerBreak = true;
				 HideTempClock(true);
			 }
    }
 		
		private void tmNotifyIcon_Tick(object sender, EventArgs e) { if(timerBreak == false)  HideTempClock(true); }

    private void HideTempClock(bool hideClock)
		{
			// Stopping the timer here makes each countdown fire at most once.
			tmNotifyIcon.Stop();

		  // 22.11.20: Privremena forma
			if(clockStableVisible == false)
			{
			  HideButtonVisible = true;

			  if(hideClock == true) MinimizeClocks();
			}
		}

		private void tmDoubleClick_Tick(object sender, EventArgs e) { }

    private void mainDoc_evShowInTrayBar(object sender, EventArgs e) { }
    #endregion
    
    internal void miShowClock(object sender, EventArgs e)
    {
      // Takes the same steps as ShowClocks.
      if(clockStableVisible == false)
			{
				clockStableVisible = true;

				if(graphicClock != null) graphicClock.ClockVisibleTemp = false;
				if(listClock != null) listClock.ClockVisibleTemp = false;
				if(listClockTemp != null) listClockTemp.ClockVisibleTemp = false;

				ShowClockTopMost(true);
			}
    }
    
    internal void miMinimizeFromTray(object sender, EventArgs e)
		{ 
		  // Minimizes only clocks that are shown for good; temporarily shown clocks are left to
		  // the timer.
		  if(clockStableVisible == true) MinimizeClocks();
		}

		internal void miExit(object sender, EventArgs e) { Exit(); }

    internal void Exit() 
		{ 
			// 10.02.21:
			// Prethodno zamena:
			ClockModels clockModelSave = mainDoc.ClockModel;

			if(listClockTemp != null) listClockTemp.Close();
			// Clearing Owner before the graphic clock closes lets the list clock close through its
			// own Close call below.
			if(listClock != null) listClock.Owner = null; // 11.03.21:
			if(graphicClock != null) graphicClock.Close();
			if(listClock != null) listClock.Close();

			// 10.02.21:
			// Vraca se prethodna vrednost:
			mainDoc.ClockModel = clockModelSave;

			mainForm.Close();
    }
    
    /// <summary>
    /// When on is true, the tray icon is taken from the OtherRes resources, and when it is false,
    /// the MainForm resources supply the normal icon. Both resource managers are created again on
    /// every call.
    /// </summary>
    private void alarm_blink(bool on)
    {
      System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(typeof(MainForm));
      System.Resources.ResourceManager res_man2 = new System.Resources.ResourceManager("PrilaZo.WorldClockMain.OtherRes", System.Reflection.Assembly.GetExecutingAssembly());

      if(on)  notifyIcon.Icon = (Icon)(res_man2.GetObject("notifyIcon2.Icon"));
      else    notifyIcon.Icon = (Icon)(res_man.GetObject("notifyIcon1.Icon"));
    }

    #region protected variables 

		private bool defineClock = false; // define clock location without showing

		/// <summary>
		/// Set only inside CloseListClock.
		/// </summary>
		private bool dontCloseApplication = false;

		/// <summary>
		/// True when the clocks are shown for good; false when they are hidden or shown only until
		/// the timer fires.
		/// </summary>
		bool clockStableVisible = true;

		/// <summary>
		/// Whether the clock windows are currently up. The show paths use it to decide whether to
		/// restore the windows or only raise them.
		/// </summary>
		bool clocksVisible = true;

		/// <summary>
		/// When true, a tick of tmNotifyIcon does nothing.
		/// </summary>
		bool timerBreak = true;

		/// <summary>
		/// ShowListClock never leaves both list fields set at the same time.
		/// </summary>
		ListClockForm listClock = null;
		ListClockForm listClockTemp = null;
		WorldClockForm graphicClock = null;

		MainForm mainForm;

		NotifyIcon notifyIcon;
		ContextMenu contextMenu;

    MainDoc mainDoc;

		/// <summary>
		/// Counts down a temporary show; each tick calls HideTempClock unless timerBreak is set.
		/// </summary>
		Timer tmNotifyIcon;	
    #endregion
	} // End of public class MultiClockManager
}
