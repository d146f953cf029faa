/*
 * Hidden, zero-opacity form that hosts the clock application and keeps its settings. Init builds
 * version-specific data paths and loads advertising data. OnLoad then loads the saved settings and
 * registration state, runs the trial-code and first-steps dialogs, and hands the tray icon, tray
 * menu and timers to MultiClockManager, to which most public members delegate. When the form
 * closes, settings and registration state are binary-serialized back to disk. WndProc routes
 * sound-completion messages to AlarmSoundManager, and a message from another instance brings the
 * clocks to the front.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;


using System.IO;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using ResultBuilderShared.Datas;
using PrilaZo.Uni;
using PrilaZo.InterfSc;
using PrilaZo.Sound01;
using PrilaZo.WorldClock;
using PrilaZo.WorldClock.Tour;
using PrilaZo.TZones;
using PrilaZo.pc;
using CppSpeechComp01_iop;




namespace PrilaZo.WorldClockMain
{
	public class MainForm : System.Windows.Forms.Form, IMainForm
	{

		const string helpFileName="wc_1_2.chm";
		/// <summary>
		/// Used only as the name prefix of the per-user registration file built in MakeHiddenPath.
		/// </summary>
		const string hiddenFileName="30338A67-3B48-4aab-A07D-C11BA2F04C8A";
        /// <summary>
        /// Resolved through GetWorkPath: saving always targets workPath, while loading falls back
        /// to the current directory.
        /// </summary>
        const string filePathMainDefault = "opdata_M.axp";
        const string filePathRegDefault = "opdata_R.axp";
        /// <summary>
        /// FilePathGraphic and FilePathList return these names as they are, with no folder
        /// prepended.
        /// </summary>
        const string filePathGraphicDefault = "opdata_G.axp";
        const string filePathListDefault = "opdata_L.axp";
        /// <summary>
        /// Joined to the shared CommonApplicationData subfolder to form advDataPath.
        /// </summary>
        const string advDataFileName = "5854ADA5-F7CB-4379-89C8-FBA7639A45D1_2_4_3_9-adv.dta";

		const string workFolderName="Caldevo Software";
		const string workFolderWcName="World Clock";

		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private MainDoc mainDoc;
		private NotifyIcon notifyIcon1;
		private ContextMenu contextMenuTray;
		private MenuItem miShowClock;
		private MenuItem miMinimizeFromTray;
		private MenuItem miExit;
		private System.Windows.Forms.Timer tmNotifyIcon;
		private System.Windows.Forms.Timer tmDoubleClick;

		private MultiClockManager multiClockManager;

		private RgD rgD;

		/// <summary>
		/// timerBuyPromote ticks every 10 s; dtClockLast, firstTime, tsFirst and tsNormal decide on
		/// which tick the promotion window appears.
		/// </summary>
		private Timer timerBuyPromote;
		private DateTime dtClockLast;
		private bool firstTime;
		private bool showTour;
		private TimeSpan tsFirst;
		private TimeSpan tsNormal;

		/// <summary>
		/// WM_USER (0x0400) is the Windows base for private messages; WM_USER_01 is the next value
		/// and arrives from another launch of the application.
		/// </summary>
		const int WM_USER=0x0400;
		const int WM_USER_01=0x0401;

		private CppSpeechComp01_iop.ISpeechCls speech;
		/// <summary>
		/// 953 is 0x3B9, the standard MCI playback-notify message.
		/// </summary>
		const int MM_MCINOTIFY= 953;

		private Version wcVersion;
        private bool autoStart;
		private string advDataPath;
		string filePathRegPriv;
		string folderHiddenWc;
		string folderHiddenWcPriv;
		string workPath;
        string workPathX;
        string workFolderYY;
		string helpPath;
		bool defineClock=false;
		bool clearClocks;
		/// <summary>
		/// Set when OnLoad closes the form early, so that OnClosed skips closing clocks and saving
		/// before multiClockManager exists.
		/// </summary>
		bool noActionOnClose;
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
		/// timer1 has a 1 ms interval and hides the form on its first tick. tmNotifyIcon and
		/// tmDoubleClick get no handlers here; they are handed to MultiClockManager in OnLoad.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuTray = new System.Windows.Forms.ContextMenu();
			this.miShowClock = new System.Windows.Forms.MenuItem();
			this.miMinimizeFromTray = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.tmNotifyIcon = new System.Windows.Forms.Timer(this.components);
			this.tmDoubleClick = new System.Windows.Forms.Timer(this.components);
			this.timerBuyPromote = new System.Windows.Forms.Timer(this.components);
			// 
			// timer1
			// 
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenuTray;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Right Click for Menu";
			this.notifyIcon1.Visible = true;
			// 
			// contextMenuTray
			// 
			this.contextMenuTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.miShowClock,
																							this.miMinimizeFromTray,
																							this.miExit});
			this.contextMenuTray.Popup += new System.EventHandler(this.contextMenuTray_Popup_1);
			// 
			// miShowClock
			// 
			this.miShowClock.Index = 0;
			this.miShowClock.Text = "Show Clock Permanent";
			this.miShowClock.Click += new System.EventHandler(this.miShowClock_Click);
			// 
			// miMinimizeFromTray
			// 
			this.miMinimizeFromTray.Index = 1;
			this.miMinimizeFromTray.Text = "Minimize";
			this.miMinimizeFromTray.Click += new System.EventHandler(this.miMinimizeFromTray_Click);
			// 
			// miExit
			// 
			this.miExit.Index = 2;
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// tmNotifyIcon
			// 
			this.tmNotifyIcon.Interval = 3000;
			// 
			// tmDoubleClick
			// 
			this.tmDoubleClick.Interval = 300;
			// 
			// timerBuyPromote
			// 
			this.timerBuyPromote.Interval = 10000;
			this.timerBuyPromote.Tick += new System.EventHandler(this.timerBuyPromote_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(115, 8);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MainForm";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.Text = "Caldevo Worldclock MainForm";

		}
        /// <summary>
        /// Order matters: wcVersion must be set before MakeHiddenPath, because every path embeds
        /// the version, and MakeHiddenPath must run before LoadAdvData, which reads advDataPath.
        /// The rgD created here is replaced later if LoadRegData finds a saved file.
        /// </summary>
        public void Init(Version v, bool autoStart)
		{
			wcVersion = v;
			this.autoStart = autoStart;
			MakeHiddenPath();
			LoadAdvData();


			rgD = new RgD(this, wcVersion);
			InitializeComponent();
			this.Visible = false;
		}
		void MakeHiddenPath()
		{
			// This is the all-users CommonApplicationData folder, whatever the variable is called;
			// advertising data lives here, while the registration file goes under the per-user
			// ApplicationData.
			string programFilesFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			folderHiddenWc = programFilesFolderPath+@"\MipKukSoft";

			string yourdocFolderPath=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			folderHiddenWcPriv =yourdocFolderPath+@"\MipKukSoft";

			string filePathHidden = folderHiddenWcPriv+@"\"+ hiddenFileName;
			string myWorkFolder=yourdocFolderPath+@"\"+workFolderName+@"\"+workFolderWcName;
			string workFolderYYString=yourdocFolderPath+@"\"+workFolderName;
			workFolderYY=workFolderYYString;

			Version v =wcVersion;
			string filePathReg=  filePathHidden+
				"_wc01_R_"+v.Major.ToString()+
				"_"+ v.Minor.ToString()+
				"_"+v.Build+
				"_"+ v.Revision.ToString()+
				".axp";

			workPath=myWorkFolder+
				"_"+ v.Major.ToString()+
				"_"+ v.Minor.ToString()+
				"_"+v.Build+
				"_"+ v.Revision.ToString();
            workPathX = workPath;

			advDataPath=folderHiddenWc+@"\"+advDataFileName;
			helpPath=workPath+@"\"+helpFileName;

			if (!Directory.Exists(folderHiddenWc)) Directory.CreateDirectory(folderHiddenWc);
			if (!Directory.Exists(folderHiddenWcPriv)) Directory.CreateDirectory(folderHiddenWcPriv);
			// Creating workPath also creates its parent workFolderYY, which
			// SetAutStartCallPathFile writes into.
			if (!Directory.Exists(workPath)) Directory.CreateDirectory(workPath);

			filePathRegPriv=  filePathReg;


		}



        /// <summary>
        /// Returns the "don't show again" state the user left in the modal dialog.
        /// </summary>
        bool ShowFirstSteps(bool showDontShowFirstStepsChkb)
        {
          
            FirstStepsForm fsf = new FirstStepsForm();
            fsf.ShowDontShowFirstStepsChkb = showDontShowFirstStepsChkb;
            fsf.ShowDialog(this);
            
            return fsf.DontShowFirstSteps;
        }
		protected override void OnLoad(System.EventArgs e)
		{
			// With these values, the first promotion appears on the first tick more than 10
			// minutes after load, and later ones more than 30 minutes after the previous one.
			dtClockLast=DateTime.Now;
			firstTime=true;
			tsFirst=TimeSpan.FromMinutes(10);
			tsNormal=TimeSpan.FromMinutes(30);
			timerBuyPromote.Start();

			// The form's handle exists here; the sound manager posts its completion messages to it.
			mainDoc = new MainDoc();
			// The new MainDoc's sound descriptor is registered here; LoadMainData may then replace
			// mainDoc and re-point the manager to the loaded descriptor.
			AlarmSoundManager.InitSound(this, mainDoc.SoundDescriptor, out speech);
			LoadData();

			Utils01.localTryRegTime=rgD.LocalTryRegTime;
            // If this check fails, the form closes before any clock exists; noActionOnClose keeps
            // OnClosed from using the null multiClockManager.
            if (!rgD.ChP(ref clearClocks, false))
            {
                noActionOnClose = true;
                this.Close();
                return;
            }
                   
			
			
          	// The trial dialog is skipped when registered or when TryRegCode already equals the
          	// stored code. showTour stays set so that ShowClockModel receives it.
          	if (!rgD.Registered&& rgD.TryRegCode!="262105")
			{
                showTour=true;
				TryCodeForm tryCodeForm=new TryCodeForm();
				DialogResult dialogResult=tryCodeForm.ShowDialog(this);
				
				if(dialogResult!=DialogResult.OK)
				{
					MessageBox.Show("Application will close");
					noActionOnClose=true;
					this.Close();
					return;
				}
				else
				{
					rgD.TryRegCode=tryCodeForm.TrialCode;
					Utils01.localTryRegTime=rgD.LocalTryRegTime;
					// First-run setup: copy help, write the templated Internet page, configure
					// autostart and its path file, then show the first help dialog.
					PrepareHelpHtmlFile();
                    
					SetAutoStart(mainDoc.AutoStart);
					SetAutStartCallPathFile();
					ShowFirstHelp();
				}
			}

            if (!rgD.DontShowFirstSteps)
            {
                bool dontShow = ShowFirstSteps(rgD.ShowDontShowFirstStepsChkb);
                // After the first showing, later runs display the "don't show" checkbox.
                rgD.ShowDontShowFirstStepsChkb = true;
                rgD.DontShowFirstSteps = dontShow;
            }
            



            
			// Visibility is cleared before and after base.OnLoad; timer1 clears it once more after
			// the message loop starts.
			Visible=false;
			base.OnLoad(e);
			this.Visible=false;
			this.Hide();
			timer1.Start();


			
			
			this.multiClockManager=new MultiClockManager(
				this,
				notifyIcon1,	
				contextMenuTray,
				this.mainDoc,
				tmNotifyIcon,
				tmDoubleClick,
				defineClock
				);
			notifyIcon1.Visible=this.mainDoc.ShowInTrayBar;
            multiClockManager.ShowClockModel(mainDoc.ClockModel, showTour);
			// A logon launch starts with the clocks minimized.
			if(autoStart)this.multiClockManager.MinimizeClocks();
			return;

		}
		

		/// <summary>
		/// Clocks are closed before SaveData so their state has settled before mainDoc is
		/// serialized.
		/// </summary>
		protected override void OnClosed(System.EventArgs e)
		{
			base.OnClosed(e);
			if (noActionOnClose) return;
			this.multiClockManager.CloseListClock();
			this.multiClockManager.CloseGraphicClock();
			if(this.mainDoc.ShowInTrayBar)this.notifyIcon1.Visible=false;
			SaveData();
		}

        /// <summary>
        /// Copies the help file and InternetTemplate.htm, both from the current directory, into
        /// workPath and fills the template's placeholders. If generalUrl is empty, both
        /// placeholders become "". File.Copy runs before the try, so its exceptions leave the
        /// method; failures inside the try are swallowed.
        /// </summary>
        void PrepareHelpHtmlFile()
		{
			string templateFilePath="InternetTemplate.htm";
			string internetFilePath="Internet.htm";
			File.Copy(helpFileName,helpPath,true);
			internetFilePath=workPath+@"\"+"Internet.htm";

			string beginPattern="_XXXAAAZZZ_";
			string endPattern="_XXXBBBZZZ_";

			StreamReader sr=null;
			StreamWriter sw=null;
			try
			{
				AdvertisingData advData=AdvertisingData.gs_advData;
				string href="";
				string refPattern="";
				if(advData.generalUrl!=null && advData.generalUrl.Length!=0)
				{
					// Example: generalUrl "u", adv "a", advs "b", prodWay "c", diff "d" gives
					// "u?adv=a&advs=b&way=c&diff=d", then &kw and &trt are appended when present.
					href=advData.generalUrl
						+"?adv="+advData.adv
						+"&advs="+advData.advs
						+"&way="+advData.prodWay
						+"&diff="+advData.diff
						;
						
					if(advData.shortKeyw!=null && advData.shortKeyw.Length!=0)
					{
						href=href+"&kw="+advData.shortKeyw;
					}

					// Zero ticks means no trial time has been recorded, so the parameter is left
					// out.
					if(Utils01.localTryRegTime.Ticks!=0)
					{
						href=href+"&trt="+Utils01.localTryRegTime.Ticks.ToString();
					}
		
					refPattern=advData.generalUrl;
				}
                



				sr=new StreamReader(templateFilePath);
				string pageText=sr.ReadToEnd();
				sr.Close();
				sr=null;

				pageText=pageText.Replace(beginPattern,href);
				pageText=pageText.Replace(endPattern,refPattern);

				sw=new StreamWriter(internetFilePath,false);
				sw.Write(pageText);
				sw.Close();
				sw=null;



			}
			catch
			{
			}
			finally
			{
				if(sr!=null)sr.Close();
				if(sw!=null)sw.Close();
			}
		}
		/// <summary>
		/// One-shot: the timer disposes itself and clears the field after hiding the form once.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.Visible=false;
			timer1.Stop();
			timer1.Dispose();
			timer1=null;
		}


		private void SaveData()
		{
			SaveMainData();
			SaveRegData();

		}
		/// <summary>
		/// FileMode.Create truncates any earlier file. MainData bundles the document with the UTC
		/// offset correction so both are restored together.
		/// </summary>
		private void SaveMainData()
		{
            string filePath = GetWorkPath(filePathMainDefault, EnFileLoadSave.EnSave);
            Stream destination = File.Open(filePath, FileMode.Create);
			MainData mainDataExt=new MainData();
			mainDataExt.mdoc=mainDoc;
			mainDataExt.localUtcOffsetCorr=TimeBase.LocalTimeUtcOffsetCorr;
			
			BinaryFormatter bf = new BinaryFormatter();			
			bf.Serialize(destination, mainDataExt);			
			destination.Close ();
		}
		/// <summary>
		/// Always writes to the per-user versioned path, even when the data was loaded from the
		/// default file in the current directory.
		/// </summary>
		private void SaveRegData()
		{
			string filePath=filePathRegPriv;
           
			Stream destination = File.Open(filePath, FileMode.Create);
			BinaryFormatter bf = new BinaryFormatter();			
			bf.Serialize(destination,rgD);			
			destination.Close ();
		}

		private void LoadData()
		{
			LoadMainData();
			LoadRegData();
	
		}
		/// <summary>
		/// With no saved file, the fresh MainDoc from OnLoad is kept, but speech availability is
		/// still checked.
		/// </summary>
		private void LoadMainData()
		{
            string filePath = GetWorkPath(filePathMainDefault, EnFileLoadSave.EnLoad);
            if (filePath == null) { this.CheckForSpeech(); return; }
			Stream source = File.Open(filePath, FileMode.Open,FileAccess.Read);
			BinaryFormatter bf = new BinaryFormatter();	
            MainData mainDataExt=(MainData)bf.Deserialize(source);							
			source.Close ();
            mainDoc = mainDataExt.mdoc;
			TimeBase.LocalTimeUtcOffsetCorr=mainDataExt.localUtcOffsetCorr;
			AlarmSoundManager.s_alarmSoundManager.SoundDescriptor = mainDoc.SoundDescriptor;
			this.CheckForSpeech();
		}

		/// <summary>
		/// If speech is unavailable, both speech flags are cleared on the manager's current
		/// descriptor, so saved settings cannot re-enable it.
		/// </summary>
		void CheckForSpeech()
		{
			if(!AlarmSoundManager.s_alarmSoundManager.CheckForSpeech())
			{
				AlarmSoundManager.s_alarmSoundManager.SoundDescriptor.UseSpeech=false;
				AlarmSoundManager.s_alarmSoundManager.SoundDescriptor.SpeechAvailable=false;
			}
		}
		private void LoadRegData()
		{
			string filePath=null;
            // The per-user versioned file is preferred; opdata_R.axp in the current directory is
            // the fallback. With neither, the rgD from Init stays.
            if (File.Exists(filePathRegPriv)) filePath = filePathRegPriv; else if (File.Exists(filePathRegDefault)) filePath = filePathRegDefault;
			if (filePath==null)return;

			Stream source = File.Open(filePath, FileMode.Open,FileAccess.Read);
			BinaryFormatter bf = new BinaryFormatter();	
			rgD=(RgD)bf.Deserialize(source);					
			source.Close ();
            // Overwritten so that a deserialized object reports the running version, not the one
            // it was saved with.
            rgD.Version = wcVersion;
		}

		void LoadAdvData()
		{
			// A default instance is set first, so gs_advData is non-null afterwards; it is
			// replaced only when Load returns an object.
			AdvertisingData.gs_advData=new AdvertisingData();
			if(!File.Exists(advDataPath))return;
			AdvertisingData advData=AdvertisingData.Load(advDataPath);
			if(advData!=null)
			{
				AdvertisingData.gs_advData=advData;
			}

		}

		public void ShowGraphicClock()
		{
			multiClockManager.ShowGraphicClock();
		}
		public IMain ShowGraphicClock(string dataFileName, string dsnFileName, Point clockStartPosition)
		{
			return multiClockManager.ShowGraphicClock(dataFileName, dsnFileName, clockStartPosition);
		}
		public void CloseGraphicClock()
		{
			multiClockManager.CloseGraphicClock();
		}


		public void ShowListClock(bool permanent)
		{
			multiClockManager.ShowListClock(permanent);
		}
		public IMain ShowListClock(bool permanent, string dataFileName, string dsnFileName, Point clockStartPosition)
		{
			return multiClockManager.ShowListClock(permanent, dataFileName, dsnFileName, clockStartPosition);
		}
		public void CloseListClock()
		{
			multiClockManager.CloseListClock();
		}
        public void CloseListClock(bool dontCloseApplication)
        {
            multiClockManager.CloseListClock(dontCloseApplication);
        }

        public void CloseIfNoGraphicClock()
        {
            multiClockManager.CloseIfNoGraphicClock();
        }

		public bool ExistGraphicClock
		{
			get
			{
				return multiClockManager.ExistGraphicClock;
			}
		}

		public bool ExistListClock
		{
			get
			{
				return multiClockManager.ExistListClock;
			}
		}

		public void MinimizeClocks()
		{
			multiClockManager.MinimizeClocks();
		}
		public void ShowClocks()
		{
			multiClockManager.ShowClocks();
		}

		internal MultiClockManager MultiClockManager
		{
			get
			{
				return multiClockManager;
			}
		}

		/// <summary>
		/// Exactly one of Minimize and Show Clock is enabled, depending on whether a clock is
		/// permanently visible.
		/// </summary>
		private void contextMenuTray_Popup_1(object sender, System.EventArgs e)
		{
			if(multiClockManager.ClockStableVisible)
			{
				miMinimizeFromTray.Enabled=true;
				miShowClock.Enabled=false;
			}
			else
			{
				miMinimizeFromTray.Enabled=false;
				miShowClock.Enabled=true;
			}
		}

		private void miShowClock_Click(object sender, System.EventArgs e)
		{
			multiClockManager.miShowClock(sender,e);
		}

		private void miMinimizeFromTray_Click(object sender, System.EventArgs e)
		{
			multiClockManager.miMinimizeFromTray(sender,e);
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			multiClockManager.miExit(sender,e);
		}



		public IRgD RgD
		{
			get
			{
				return rgD;
			}
		}

		public string FilePathGraphic
		{
			get
			{
				return filePathGraphicDefault;
			}
		}

		public string FilePathList
		{
			get
			{
				return filePathListDefault;
			}
		}
		public void Exit()
		{
			multiClockManager.Exit();
		}

        /// <summary>
        /// Example with "opdata_M.axp": loading returns workPath\opdata_M.axp if it exists,
        /// otherwise the bare name relative to the current directory, otherwise null. Saving always
        /// returns the workPath form. Any other enum value yields null.
        /// </summary>
        public string GetWorkPath(string fileName, EnFileLoadSave enFileLoadSave)
        {
            string filePath1 = workPath + @"\" + fileName;
            string filePath2 = fileName;
            if (enFileLoadSave == EnFileLoadSave.EnLoad)
            {
                if (File.Exists(filePath1)) return filePath1;
                else if (File.Exists(filePath2)) return filePath2;
                else return null;
            }
            else if (enFileLoadSave == EnFileLoadSave.EnSave) return filePath1; else return null;
        }

        public string HelpPath
        {
            get
            {
                return helpPath;
            }
        }

        void ShowFirstHelp()
        {
            FirstHelp fh = new FirstHelp();
            fh.ShowDialog(this);
        }
 




		/// <summary>
		/// Shown non-modally and made topmost after Show.
		/// </summary>
		void ShowBuyPromoting()
		{
			BuyPromotingForm01 buyPromotingForm01=new BuyPromotingForm01();
			buyPromotingForm01.Show();
			buyPromotingForm01.TopMost=true;
		}


		/// <summary>
		/// Stops for good once registered. Example: loaded at 9:00, the first promotion comes on
		/// the first tick after 9:10, and the next on the first tick after 30 minutes from that
		/// one.
		/// </summary>
		private void timerBuyPromote_Tick(object sender, System.EventArgs e)
		{
			if(rgD.Registered)
			{
				timerBuyPromote.Stop();
				return;
			}
            DateTime dt = DateTime.Now;

            if (firstTime)
            {
                if (dt > dtClockLast + tsFirst)
                {
                    firstTime = false;
                    dtClockLast = dt;
                    ShowBuyPromoting();
                }
            }
            else
            {
                if (dt > dtClockLast + tsNormal)
                {
                    dtClockLast = dt;
                    this.ShowBuyPromoting();
                }
            }
		}

		/// <summary>
		/// Shown non-modally at screen position (15, 15), after Init receives this form.
		/// </summary>
		void ShowTourDlgAuthor()
		{
			TourDlgAuthorStart tourDlgAuthorStart=new TourDlgAuthorStart();
			tourDlgAuthorStart.StartPosition=FormStartPosition.Manual;
			tourDlgAuthorStart.Location=new Point(15,15);
			tourDlgAuthorStart.Init(this);
			tourDlgAuthorStart.Show();
		}
		
		// Registers the launcher (BelriTec, reading WcAutoPathFile.txt) to run at logon: here the
		// desktop's autostart entry (XDG autostart). With the option off the entry is removed.
		internal static void SetAutoStart(bool autoStart)
		{
			// Example: startup folder /opt/wc gives Exec=env MONO_IOMAP=all
			// "LD_LIBRARY_PATH=/opt/wc" mono "/opt/wc/<launcher>.exe". An existing entry is
			// overwritten.
			string dir = Application.StartupPath;
			string autostartDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "autostart");
			string entryPath = Path.Combine(autostartDir, "BelriTec.desktop");
			if (!autoStart)
			{
				if (File.Exists(entryPath)) File.Delete(entryPath);
				return;
			}
			if (!Directory.Exists(autostartDir)) Directory.CreateDirectory(autostartDir);
			StreamWriter sw = new StreamWriter(entryPath);
			sw.WriteLine("[Desktop Entry]");
			sw.WriteLine("Type=Application");
			sw.WriteLine("Name=BelriTec");
			sw.WriteLine("Exec=env MONO_IOMAP=all \"LD_LIBRARY_PATH=" + dir + "\" mono \"" + Path.Combine(dir, "BelriTec.exe") + "\"");
			sw.Close();
		}
		/// <summary>
		/// Writes three lines to workFolderYY: the executable path in the current directory, the
		/// directory itself, and the "-s" switch. A write failure only shows a message box.
		/// </summary>
		void SetAutStartCallPathFile()
		{
            string wd = Directory.GetCurrentDirectory();
            string call1 = "SyriTor.exe";
            string call2 = wd;
            string call3 = "-s";
            string callFilePath = Path.Combine(wd, call1);

            string callPathFile = workFolderYY + @"\" + "WcAutoPathFile.txt";
            StreamWriter sw = null;
			try
			{
				sw=new StreamWriter(callPathFile);
                sw.WriteLine(callFilePath);
                sw.WriteLine(call2);
                sw.WriteLine(call3);

			}
			catch
			{
                MessageBox.Show("Error : AutoStart not set");
			}
			finally
			{
				if(sw!=null)sw.Close();
			}
		}

		protected override void WndProc(ref Message m) 
		{
			switch(m.Msg)
			{
				case WM_USER: //Sound Completed Message
					// Only a speech stream-end event is consumed; any other WM_USER message falls
					// through to base.WndProc.
					if(this.speech.IsSteamEndEvent())
					{
						AlarmSoundManager.s_alarmSoundManager.EvSpeechReady();
						return;
					}
					break;
				case MM_MCINOTIFY: //Sound Completed Message
					AlarmSoundManager.s_alarmSoundManager.EvMciReady();
					return;
				case WM_USER_01: //Start Message of Application from Other Application
					// The message can arrive while OnLoad is still running, before the manager
					// exists; it is ignored then.
					if(this.multiClockManager==null) return;
					this.multiClockManager.ShowClocks();
					this.multiClockManager.ClocksToTop();
					return;

			}
				
			base.WndProc(ref m);
		}

		/// <summary>
		/// Callers going through IMainForm close the real form, which triggers OnClosed and its
		/// save.
		/// </summary>
		void IMainForm.Close()
		{
			base.Close();
		}
		/// <summary>
		/// Serialized with BinaryFormatter; renaming or retyping these fields prevents existing
		/// opdata_M.axp files from loading.
		/// </summary>
		[Serializable]
		class MainData
		{
			public MainDoc mdoc;
			public double localUtcOffsetCorr;

		}

		
	}
}
