/*
 * Hosts a time calculator control in a tool window that copies the clocks of a source clock
 * manager as text clocks and keeps its own geometry and grid design between runs. The constructor
 * reads two binary files, one with window and dialog positions and one with the grid design. It
 * restores the saved bounds only when the screen's working area has the same size it had at close.
 * OnLoad copies the source clocks, selects one and subscribes to clock change events. A change in
 * the host only sets a flag, and the copies are rebuilt on the next activation; OnClosed records
 * the geometry and writes both files back.
 */
namespace PrilaZo.WorldClock {
	using PrilaZo.CombinedClocks;
	using PrilaZo.InterfSc;
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;

	/// <summary>
	/// Also acts as an IMain for its own control, where several members return fixed values, ignore
	/// assignments or forward to the Form.
	/// </summary>
	public class TimeCalculatorForm : TimeCalculatorFormBase, PrilaZo.InterfSc.IMain {
		/// <summary>
		/// Source of the clocks copied by LoadClocks; when null, OnLoad shows a single default
		/// clock instead.
		/// </summary>
		private PrilaZo.InterfSc.IScManager clockScManager;
		private string selClockName;
		/// <summary>
		/// Set when the host raises evClocksChanged and cleared in OnActivated, so the clocks are
		/// rebuilt once per activation however many changes arrive in between.
		/// </summary>
		protected bool clocksChanged;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Initialisieren
		/// </summary>
		public TimeCalculatorForm(PrilaZo.InterfSc.IScManager clockScManager, string selClockName, PrilaZo.InterfSc.IMain main, PrilaZo.InterfSc.IMainForm mainForm) : base(main, mainForm) {
			this.clockScManager = clockScManager;
			this.selClockName = selClockName;
			// Starts with default values; LoadData replaces this document only when GetWorkPath
			// returns a file to read.
			this.dataDoc = new TimeCalculatorDoc();
			this.InitializeComponent();
			this.LoadData();
			this.LoadDsnData();
			// Loaded data are applied only when the working area stored at close matches the
			// current one, e.g. 1920x1040 then and now. Any other size resets the designer dialog
			// position so it is computed again.
			if (this.dataDocLoaded) {
				if (this.dataDoc.PrimaryMonitorSize == System.Windows.Forms.Screen.FromControl(this).WorkingArea.Size) {
					// dataDocLoaded is already true and the new Location equals StartPositon, so
					// OnLocationChanged keeps the stored designer position.
					this.Location = this.dataDoc.StartPositon;
					this.Size = this.dataDoc.StartSize;
				} else
					this.ReInitDlgStartPositions();
			}
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			this.timeCalculatorCtrl.Name = "timeCalculatorCtrl";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(440, 382);
			this.MinimizeBox = false;
			this.Name = "TimeCalculatorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PrilaZo.WorldClock";
		}
		public PrilaZo.InterfSc.ClockModels ClockModel {get {return PrilaZo.InterfSc.ClockModels.TimeCalculator;}}
		/// <summary>
		/// Picks one of two file names depending on whether the host is a WorldClockForm, so each
		/// kind of host keeps its own saved state; DsnDataFileName follows the same rule.
		/// </summary>
		private string DataFileName { get {if (main is WorldClockForm) return "opdataTimeClcGr01.oda"; else return "opdataTimeClcLi01.oda";}}
		private string DsnDataFileName { get {if (main is WorldClockForm) return "DsnDataTimeClcGr01.oda"; else return "DsnDataTimeClcLi01.oda";}}
		public PrilaZo.InterfSc.IDataDoc Doc {get {throw new System.NotImplementedException("IDataDoc not implemented in TimeCalculator");}}
		protected override void OnLoad(System.EventArgs e) {
			base.OnLoad(e);
			// LoadClocks returns false only when no source manager was given; the control then
			// gets one text clock named Clock01 so it is not empty.
			if (!this.AddSingleClocksAfterLoad()) this.timeCalculatorCtrl.ScManager.AddClock("Clock01", PrilaZo.Uni.SingleClockTypes.text);
			this.timeCalculatorCtrl.SelectClock(selClockName);
			// Changes made while filling the control above happen before these subscriptions, so
			// they are neither forwarded nor flagged.
			this.CombinedClockIntern.evClocksChanged +=new EventHandler(this.CombinedClockIntern_evClocksChanged);
			this.main.evClocksChanged +=new EventHandler(this.main_evClocksChanged);
		}
		/// <summary>
		/// Clock
		/// </summary>
		protected override PrilaZo.CombinedClocks.TimeCalculatorCtrl CombinedClockIntern {get {return this.timeCalculatorCtrl;}}
		public PrilaZo.InterfSc.ICombinedClock CombinedClock {get {return this.timeCalculatorCtrl;}}
		public void Init(PrilaZo.ScMan01.ScManager01 scManager) {this.timeCalculatorCtrl.Init(scManager);}
		/// <summary>
		/// Daten speichern
		/// </summary>
		private void SaveData() {
			string path01 = mainForm.GetWorkPath(this.DataFileName, PrilaZo.InterfSc.EnFileLoadSave.EnSave);
			// FileMode.Create truncates an existing file, so each save replaces the previous
			// document entirely.
			System.IO.Stream stream = System.IO.File.Open(path01, System.IO.FileMode.Create);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =  new BinaryFormatter();
			formatter.Serialize(stream, this.dataDoc);
			stream.Close();
		}
		private void LoadData() {
			string path01 = mainForm.GetWorkPath(this.DataFileName, PrilaZo.InterfSc.EnFileLoadSave.EnLoad);
			// A null path means there is nothing to load: dataDoc keeps its defaults and
			// dataDocLoaded stays false.
			if (path01 == null) return;
			System.IO.Stream stream = System.IO.File.Open(path01, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =  new BinaryFormatter();
			this.dataDoc = (TimeCalculatorDoc) formatter.Deserialize(stream);
			stream.Close();
			// Set only after a successful read; the constructor and OnLocationChanged use it to
			// decide whether the stored positions apply.
			this.dataDocLoaded = true;
		}
		/// <summary>
		/// Rebuilds the control's clocks as copies of the source manager's clocks and returns true.
		/// With no source manager it returns false without touching the control. Both arrays are
		/// sized from Count, so the enumeration must yield exactly that many clocks.
		/// </summary>
		protected bool LoadClocks() {
			if (this.clockScManager == null) return false;
			this.timeCalculatorCtrl.ScManager.Clear();
			int[] ids01 = new int[this.clockScManager.Count]; // Neue
			PrilaZo.InterfSc.ISingleClock[] sc01 = new PrilaZo.InterfSc.ISingleClock[this.clockScManager.Count];
			int index01 = 0;
			int id01 = -1;
			foreach (PrilaZo.InterfSc.ISingleClock sc in this.clockScManager) {
				// Each copy is a text clock with the source clock's name, and its out id goes into
				// the same slot of ids01 for the batch update below.
				sc01[index01] = this.timeCalculatorCtrl.ScManager.AddClock(sc.ScProp.ClockName, PrilaZo.Uni.SingleClockTypes.text, true, out id01);
				sc01[index01].ScProp.Clock24 = sc.ScProp.Clock24;
				sc01[index01].ScProp.DateFormat = sc.ScProp.DateFormat;
				// These display options are fixed for the calculator rather than copied: big date,
				// weekday shown, seconds hidden.
				sc01[index01].ScProp.DateSize = PrilaZo.Uni.DateSize.Big;
				sc01[index01].ScProp.ShowDayOfWeek = true;
				sc01[index01].ScProp.ShowSecondsDigi = false;
				sc01[index01].LocationData = sc.LocationData.Copy();
				// Truncates the copy's time to the whole minute, e.g. 14:37:52.418 becomes
				// 14:37:00.000.
				DateTime cTime = sc01[index01].DateTimeUtc;
				sc01[index01].DateTimeUtc = new DateTime(cTime.Year, cTime.Month, cTime.Day, cTime.Hour, cTime.Minute, 0, 0);
				ids01[index01 ++] = id01;
			}
			// Clocks and ids are handed over together, matched by index, once all the copies
			// exist.
			this.timeCalculatorCtrl.ScManager.UpdateAddedClocks(sc01, ids01);
			return true;
		}
		private bool AddSingleClocksAfterLoad() {
			return this.LoadClocks();
		}
		protected override void OnSizeChanged(System.EventArgs e) {
			base.OnSizeChanged(e);
			if (this.evDlgSizeChanged != null) this.evDlgSizeChanged(this, EventArgs.Empty);
		}
		protected override void OnClosed(System.EventArgs e) {
			base.OnClosed(e);
			if (this.dsnDlg != null) {
				this.dsnDlg.Close();
			}
			if (this.alarmDlg != null) {
				this.alarmDlg.Close();
			}
			// The working area size is stored with the bounds so the next constructor can tell
			// whether they still fit the same screen layout.
			this.dataDoc.PrimaryMonitorSize = System.Windows.Forms.Screen.FromControl(this).WorkingArea.Size;
			this.dataDoc.StartPositon = this.Location;
			this.dataDoc.StartSize = this.Size;
			// The window data are written before the design data, and evDlgClosed is raised only
			// after both files are saved.
			this.SaveData();
			this.SaveDsnData();
			if (this.evDlgClosed != null) this.evDlgClosed(this, EventArgs.Empty);
		}
		/// <summary>
		/// Dialog
		/// </summary>
		private void SaveDsnData() {
			// Pulls the grid's current column layout into dsnDoc first, so the file holds the
			// layout last shown.
			this.dsnDoc.UpdateGridColumns(this.CombinedClockIntern.GridClock);
			string path01 = this.mainForm.GetWorkPath(DsnDataFileName, PrilaZo.InterfSc.EnFileLoadSave.EnSave);
			System.IO.Stream stream = System.IO.File.Open(path01, System.IO.FileMode.Create);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =  new BinaryFormatter();
			formatter.Serialize(stream, this.dsnDoc);
			stream.Close();
		}
		private void LoadDsnData() {
			string path01 = mainForm.GetWorkPath(DsnDataFileName, PrilaZo.InterfSc.EnFileLoadSave.EnLoad);
			if (path01 == null) return;
			System.IO.Stream stream = System.IO.File.Open(path01, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =  new BinaryFormatter();
			this.dsnDoc = (ListClockDsnDoc) formatter.Deserialize(stream);
			stream.Close();
			// Reattaches the deserialized design document to this form's live grid objects, the
			// same ones the base constructor passes for a fresh document.
			this.dsnDoc.InitAfterLoad(this.CombinedClockIntern.GridClockDesign, this, this.CombinedClockIntern.GridClock);
		}
		/// <summary>
		/// Events
		/// </summary>
		public event System.EventHandler evDlgClosed;
		public event System.EventHandler evDlgSizeChanged;
		/// <summary>
		/// IMain
		/// </summary>
		PrilaZo.InterfSc.ICase PrilaZo.InterfSc.IMain.Case {get {return null;}}
		public System.Drawing.Size CloseButtonDist {get {return new System.Drawing.Size();} set{}}
		public bool CloseButtonOnBorder {get {return false;} set{}}
		public void MakeNewCase(int cddIndex, int matrialNameIndex) {}
		public event System.EventHandler evClocksChanged;
		/// <summary>
		/// Re-raises the control's clock change with the original sender so that listeners on this
		/// IMain see it.
		/// </summary>
		private void CombinedClockIntern_evClocksChanged(object sender, System.EventArgs e) {
			if (this.evClocksChanged != null) this.evClocksChanged(sender, EventArgs.Empty);
		}
		private void main_evClocksChanged(object sender, System.EventArgs e) {
			this.clocksChanged = true;
		}
		protected override void OnActivated(System.EventArgs e) {
			base.OnActivated(e);
			// The flag is cleared before LoadClocks, so only host changes that come later trigger
			// another rebuild.
			if (this.clocksChanged) {
				this.clocksChanged = false;
				this.LoadClocks();
			}
		}
		public PrilaZo.InterfSc.IGridClockDesign GridClockDesign {
			get {throw new System.NotImplementedException("In TimeCalculatorForm is GridClockDesign not implemented");}
		}
		public System.Windows.Forms.DataGridTableStyle GridTableStyle {
			get {throw new System.NotImplementedException("In Time Calculator is GridTableStyle not implemented");}
		}
		/// <summary>
		/// These explicit IMain members forward to the Form's Opacity and TopMost, so setting them
		/// through the interface changes the window itself.
		/// </summary>
		double PrilaZo.InterfSc.IMain.Opacity {get {return base.Opacity;} set {base.Opacity = value;}}
		bool PrilaZo.InterfSc.IMain.TopMost {get {return base.TopMost;} set {base.TopMost = value;}}
	}
}
