/*
 * A tabbed options form that hosts the clock selection, general options, location menu, sound and
 * time base correction panels. The constructor deserializes the location database from the work
 * path. The Load handler passes that database, with main and ddoc, to the panels, and OnClosed
 * serializes the same instance back before raising evOptionDlgClosed. Tab changes deactivate or
 * refresh the clock selection panel and initialise the time base panel when its tab is chosen.
 * They also return to the sound tab while an alarm plays.
 */
namespace PrilaZo.OptionsComp01
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using PrilaZo.InterfSc;
    using PrilaZo.TZones;
    using PrilaZo.SingleClocks;
    using PrilaZo.LocationDbComp01;
    using PrilaZo.OptionsComp01.ClockManagement;
    using PrilaZo.OptionsComp01.Helpers;
    using PrilaZo.OptionsComp01.Options;
    using PrilaZo.OptionsComp01.LocationMenu;
    using PrilaZo.OptionsComp01.TimeBaseCorrection;
    using PrilaZo.OptionsComp01.Sound;

    public class OptionDialog : System.Windows.Forms.Form
    {
        private TabControl tabCtrl01;
        private ClockSelectionPanel clockSelectionPanel;
        private ICombinedClock combinedClock = null;
        private OptionPanel01 optionPanel01;
        private LocationDb locationDb = null;
        private TabPage tabPageClocks;
        private TabPage tabPageGeneralOptions;
        private TabPage tabPageLocationMenu;
        private LocationMenuPanel locationMenuPanel1;
        private TabPage tabTimeBaseCorrection;
        private TimeBaseCorrectionPanel timeBaseCorrectionPanel1;
        private TabPage tabSound;
        private SoundPanel soundPanel1;
        private System.ComponentModel.Container components = null;

        private string selectedClockName = null;
        IMain main = null;
        IDataDoc ddoc = null;
        IMainForm mainForm;

        /// <summary>
        /// LoadLocationDb runs here so that locationDb is set before the Load handler hands it to
        /// the panels; an exception from opening or deserializing the file propagates out of the
        /// constructor.
        /// </summary>
        public OptionDialog(IMain main, IDataDoc ddoc, string selectedClockName, IMainForm mainForm)
        {
            this.main = main;
            this.mainForm = mainForm;
            combinedClock = main.CombinedClock;
            this.ddoc = ddoc;
            this.selectedClockName = selectedClockName;
            InitializeComponent();

            optionPanel01.evCtrlMouseEnter += new EventHandler(optionPanel_evCtrlMouseEnter);
            optionPanel01.evCtrlMouseLeave += new EventHandler(optionPanel_evCtrlMouseLeave);

            LoadLocationDb();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabCtrl01 = new System.Windows.Forms.TabControl();
            this.tabPageClocks = new System.Windows.Forms.TabPage();
            this.clockSelectionPanel = new PrilaZo.OptionsComp01.ClockManagement.ClockSelectionPanel();
            this.tabPageGeneralOptions = new System.Windows.Forms.TabPage();
            this.optionPanel01 = new PrilaZo.OptionsComp01.Options.OptionPanel01();
            this.tabPageLocationMenu = new System.Windows.Forms.TabPage();
            this.locationMenuPanel1 = new PrilaZo.OptionsComp01.LocationMenu.LocationMenuPanel();
            this.tabSound = new System.Windows.Forms.TabPage();
            this.soundPanel1 = new PrilaZo.OptionsComp01.Sound.SoundPanel();
            this.tabTimeBaseCorrection = new System.Windows.Forms.TabPage();
            this.timeBaseCorrectionPanel1 = new PrilaZo.OptionsComp01.TimeBaseCorrection.TimeBaseCorrectionPanel();
            this.tabCtrl01.SuspendLayout();
            this.tabPageClocks.SuspendLayout();
            this.tabPageGeneralOptions.SuspendLayout();
            this.tabPageLocationMenu.SuspendLayout();
            this.tabSound.SuspendLayout();
            this.tabTimeBaseCorrection.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrl01
            // 
            this.tabCtrl01.Controls.Add(this.tabPageClocks);
            this.tabCtrl01.Controls.Add(this.tabPageGeneralOptions);
            this.tabCtrl01.Controls.Add(this.tabPageLocationMenu);
            this.tabCtrl01.Controls.Add(this.tabSound);
            this.tabCtrl01.Controls.Add(this.tabTimeBaseCorrection);
            this.tabCtrl01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl01.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl01.Name = "tabCtrl01";
            this.tabCtrl01.SelectedIndex = 0;
            this.tabCtrl01.Size = new System.Drawing.Size(472, 476);
            this.tabCtrl01.TabIndex = 0;
            this.tabCtrl01.SelectedIndexChanged += new System.EventHandler(this.tabCtrl01_SelectedIndexChanged);
            // 
            // tabPageClocks
            // 
            this.tabPageClocks.Controls.Add(this.clockSelectionPanel);
            this.tabPageClocks.Location = new System.Drawing.Point(4, 22);
            this.tabPageClocks.Name = "tabPageClocks";
            this.tabPageClocks.Size = new System.Drawing.Size(464, 450);
            this.tabPageClocks.TabIndex = 0;
            this.tabPageClocks.Text = "Clocks";
            // 
            // clockSelectionPanel
            // 
            this.clockSelectionPanel.BackColor = System.Drawing.SystemColors.Control;
            this.clockSelectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clockSelectionPanel.Location = new System.Drawing.Point(0, 0);
            this.clockSelectionPanel.Name = "clockSelectionPanel";
            this.clockSelectionPanel.Size = new System.Drawing.Size(464, 450);
            this.clockSelectionPanel.TabIndex = 0;
            // 
            // tabPageGeneralOptions
            // 
            this.tabPageGeneralOptions.Controls.Add(this.optionPanel01);
            this.tabPageGeneralOptions.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneralOptions.Name = "tabPageGeneralOptions";
            this.tabPageGeneralOptions.Size = new System.Drawing.Size(464, 450);
            this.tabPageGeneralOptions.TabIndex = 1;
            this.tabPageGeneralOptions.Text = "General Options";
            // 
            // optionPanel01
            // 
            this.optionPanel01.Location = new System.Drawing.Point(8, 16);
            this.optionPanel01.Name = "optionPanel01";
            this.optionPanel01.Size = new System.Drawing.Size(488, 472);
            this.optionPanel01.TabIndex = 0;
            // 
            // tabPageLocationMenu
            // 
            this.tabPageLocationMenu.Controls.Add(this.locationMenuPanel1);
            this.tabPageLocationMenu.Location = new System.Drawing.Point(4, 22);
            this.tabPageLocationMenu.Name = "tabPageLocationMenu";
            this.tabPageLocationMenu.Size = new System.Drawing.Size(464, 450);
            this.tabPageLocationMenu.TabIndex = 3;
            this.tabPageLocationMenu.Text = "LocationMenu";
            // 
            // locationMenuPanel1
            // 
            this.locationMenuPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationMenuPanel1.Location = new System.Drawing.Point(0, 0);
            this.locationMenuPanel1.Name = "locationMenuPanel1";
            this.locationMenuPanel1.Size = new System.Drawing.Size(464, 450);
            this.locationMenuPanel1.TabIndex = 0;
            // 
            // tabSound
            // 
            this.tabSound.Controls.Add(this.soundPanel1);
            this.tabSound.Location = new System.Drawing.Point(4, 22);
            this.tabSound.Name = "tabSound";
            this.tabSound.Size = new System.Drawing.Size(464, 450);
            this.tabSound.TabIndex = 5;
            this.tabSound.Text = "Sound";
            // 
            // soundPanel1
            // 
            this.soundPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soundPanel1.Location = new System.Drawing.Point(0, 0);
            this.soundPanel1.Name = "soundPanel1";
            this.soundPanel1.Size = new System.Drawing.Size(464, 450);
            this.soundPanel1.TabIndex = 0;
            // 
            // tabTimeBaseCorrection
            // 
            this.tabTimeBaseCorrection.Controls.Add(this.timeBaseCorrectionPanel1);
            this.tabTimeBaseCorrection.Location = new System.Drawing.Point(4, 22);
            this.tabTimeBaseCorrection.Name = "tabTimeBaseCorrection";
            this.tabTimeBaseCorrection.Size = new System.Drawing.Size(464, 450);
            this.tabTimeBaseCorrection.TabIndex = 4;
            this.tabTimeBaseCorrection.Text = "Time Base Correction";
            // 
            // timeBaseCorrectionPanel1
            // 
            this.timeBaseCorrectionPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeBaseCorrectionPanel1.Location = new System.Drawing.Point(0, 0);
            this.timeBaseCorrectionPanel1.Name = "timeBaseCorrectionPanel1";
            this.timeBaseCorrectionPanel1.Size = new System.Drawing.Size(464, 450);
            this.timeBaseCorrectionPanel1.TabIndex = 0;
            // 
            // OptionDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(472, 516);
            this.Controls.Add(this.tabCtrl01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionDialog_Load);
            this.tabCtrl01.ResumeLayout(false);
            this.tabPageClocks.ResumeLayout(false);
            this.tabPageGeneralOptions.ResumeLayout(false);
            this.tabPageLocationMenu.ResumeLayout(false);
            this.tabSound.ResumeLayout(false);
            this.tabTimeBaseCorrection.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This runs after the constructor, so locationDb is already loaded; the time base panel is
        /// not initialised here but each time its tab is selected.
        /// </summary>
        private void OptionDialog_Load(object sender, EventArgs e)
        {
            clockSelectionPanel.Init(main, selectedClockName, locationDb, ddoc);
            optionPanel01.Init(main, ddoc);
            locationMenuPanel1.Init(main, locationDb, ddoc);
            soundPanel1.Init(ddoc);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            clockSelectionPanel.BeforeClosing();
        }
        /// <summary>
        /// The file is opened read-only and the BinaryFormatter result is cast to LocationDb, so a
        /// file holding another type fails with InvalidCastException.
        /// </summary>
        private void LoadLocationDb()
        {
            string fPath = mainForm.GetWorkPath("LocDb.ldb", EnFileLoadSave.EnLoad);

            Stream stream = File.Open(fPath, FileMode.Open, FileAccess.Read);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            locationDb = (LocationDb)formatter.Deserialize(stream);
            stream.Close();
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so the whole database is rewritten; it is
        /// the same instance given to the clock selection and location menu panels, so their
        /// changes to it are written too.
        /// </summary>
        private void SaveLocationDb()
        {
            string fPath = mainForm.GetWorkPath("LocDb.ldb", EnFileLoadSave.EnSave);

            Stream stream = File.Open(fPath, FileMode.Create);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(stream, locationDb);
            stream.Close();
        }

        /// <summary>
        /// The sound panel is uninitialised and the database is saved before evOptionDlgClosed
        /// fires, so subscribers see the written file.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            soundPanel1.UnInit();

            SaveLocationDb();

            if (evOptionDlgClosed != null)
                evOptionDlgClosed(this, EventArgs.Empty);
        }

        private void DeselectAllClocks()
        {
            IScManager scManager = main.CombinedClock.ScManager;
            // Deselect all clocks
            foreach (ISingleClock sClock in scManager)
            {
                sClock.ScProp.ShowMarkerBorder = false;
            }
        }

        /// <summary>
        /// This starts true because Clocks is the first tab and SelectedIndex is 0; OnActivated
        /// reads it.
        /// </summary>
        private bool clockPanelSelected = true;
        /// <summary>
        /// Both branches call OnDeactivate on the clock panel, and entering Clocks then refreshes
        /// its list and time. If an alarm plays and the user picks any other tab, the handler
        /// returns to Sound; for example, clicking Clocks runs the clocks branch and then reselects
        /// Sound.
        /// </summary>
        private void tabCtrl01_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handle clock selection panel
            if (tabCtrl01.SelectedTab != tabPageClocks)
            {
                clockPanelSelected = false;
                clockSelectionPanel.OnDeactivate();
            }
            else
            {
                clockPanelSelected = true;
                clockSelectionPanel.OnDeactivate();
                clockSelectionPanel.UpdateListBox();
                clockSelectionPanel.UpdateClockTime();
            }
            if (tabCtrl01.SelectedTab == tabPageLocationMenu)
                locationMenuPanel1.UpdateGui();
            else if (tabCtrl01.SelectedTab == tabTimeBaseCorrection)
                timeBaseCorrectionPanel1.Init(main);

            // Set sooundPanel1
            if (tabCtrl01.SelectedTab == tabSound)         // Sound Panel opened?
                soundPanel1.SetAlarmState(false);
            else if (soundPanel1.IsPlaying)     // Alarm plays?
            {
                // Assigning SelectedTab raises this handler again, and that nested call takes the
                // first sound branch and calls SetAlarmState(false).
                tabCtrl01.SelectedTab = tabSound;
            }
            else
                soundPanel1.SetAlarmState(true);
        }

        public event EventHandler evOptionDlgClosed;


        // Forward mouse enter/leave events
        public EventHandler evCtrlMouseEnter;
        /// <summary>
        /// The original sender, a control inside the options panel, is passed on rather than the
        /// dialog.
        /// </summary>
        private void optionPanel_evCtrlMouseEnter(object sender, EventArgs e)
        {
            if (evCtrlMouseEnter != null)
                evCtrlMouseEnter(sender, e);
        }

        public EventHandler evCtrlMouseLeave;
        private void optionPanel_evCtrlMouseLeave(object sender, EventArgs e)
        {
            if (evCtrlMouseLeave != null)
                evCtrlMouseLeave(sender, e);
        }

        /// <summary>
        /// Activation re-arms the clock panel only while the Clocks tab is showing, whereas
        /// deactivation always calls OnDeactivate.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (clockPanelSelected)
                clockSelectionPanel.OnActivate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            clockSelectionPanel.OnDeactivate();
        }

        /// <summary>
        /// The index follows the order of tabCtrl01.Controls.Add: 0 Clocks, 1 General Options, 2
        /// LocationMenu, 3 Sound, 4 Time Base Correction; a changed index runs
        /// tabCtrl01_SelectedIndexChanged.
        /// </summary>
        public void SetPanel(int panelIndex)
        {
            tabCtrl01.SelectedIndex = panelIndex;
        }
    }
}
