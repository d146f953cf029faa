/*
 * Hosts a borderless graphic world clock: a case object that draws the frame around a combined
 * clock control made of single clocks. Init creates the combined clock, builds the first case,
 * deserializes saved options and restores the window position. OnLoad then recreates the saved
 * single clocks, applies the stored settings and scales, creates the hidden corner form, and may
 * show a first-call info panel or start a tour. The optionData field links LoadData,
 * AddSingleClocksAfterLoad and InitAfterLoadData, which must run in that order. Closing records
 * the monitor size and location and serializes the settings and clock data back to disk.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using PrilaZo.InterfSc;
using PrilaZo.CaseDataSelComp01;
using PrilaZo.CaseComp01.Cases;
using PrilaZo.ClockData;
using PrilaZo.CombinedClocks;
using PrilaZo.Uni;

namespace PrilaZo.WorldClock
{
	/// <summary>
	/// Summary description for WorldClockForm.
	/// </summary>
	public class WorldClockForm : WorldClockFormBase, IMain
	{
		private System.ComponentModel.IContainer components = null;
		private PrilaZo.CaseComp01.Cases.Case case01;
		private CaseDataSelector combClockSelector;
		private PrilaZo.CombinedClocks.CombinedClock combinedClock;
		private InfoCtrl01 ic;

		/// <summary>
		/// Holds what LoadData deserialized until InitAfterLoadData applies it and sets it back to
		/// null; null also means no file was loaded.
		/// </summary>
		private OptionData optionData = null;
		/// <summary>
		/// Kept from Init so OnLoad can start the tour once the form is loaded.
		/// </summary>
		private bool startTour;
		/// <summary>
		/// Mirrors the corner form's Visible state; it is updated only by
		/// cornerForm_evVisibleChanged.
		/// </summary>
		private bool cornerFormVisible = false;

		public WorldClockForm()
		{	
			//
			// Windows-Formular-Designer erfordert diesen Aufruf.
			//
			this.inInit = true;
			// inInit is raised around the designer call so the base class can tell that
			// initialization is still running.
			InitializeComponent();
			this.inInit = false;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// WorldClockForm
			// 
			this.closeButton1.Name = "closeButton1";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(712, 494);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "WorldClockForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Caldevo Graphic World Clock";
		}
		#endregion

		/// <summary>
		/// The order matters here: combinedClock must exist before MakeNewCase, which hands the
		/// case's bitmap data to it. LoadData replaces dataDoc, so dataDoc.Init and the event
		/// subscriptions must come after it.
		/// </summary>
		public override void Init(IMainForm mainForm, IMainDoc mainDoc, bool showInTraybar, string dataFileName, string dsnFileName,
			bool clockDefine, Point clockStartPosition, bool startTour)
		{
			base.Init (mainForm, mainDoc, showInTraybar, dataFileName, dsnFileName, clockDefine, clockStartPosition, startTour);
			this.startTour = startTour;
			// Setting the static firstCall flag makes OnLoad show the info panel when no data file
			// is given.
			if (startTour)
				ExtraStatic.firstCall = true;

			this.inInit = true;

			this.combinedClock = new CombinedClock();
			this.Controls.Add(combinedClock);

			this.combClockSelector = new CaseDataSelector();

			MakeNewCase(0, 0);

			InitBase02();

			LoadData();

			this.dataDoc.Init(this, mainDoc);
			this.dataDoc.evShowInTrayBar += new EventHandler(dataDoc_evShowInTrayBar);
			this.dataDoc.evFullScreenChanged += new DataDoc.DelFullScreen(dataDoc_evFullScreenChanged);

			this.Visible = false;
			this.StartPosition = FormStartPosition.WindowsDefaultLocation;

			// The saved position is only used when a data file was loaded. With no explicit start
			// point, the stored location is reused only if the current working area has the same
			// size as the one recorded in OnClosed. Each coordinate is clamped to no less than
			// -100; for example, a saved (-350, 40) becomes (-100, 40).
			if (this.optionData != null)
				if (clockStartPosition == Utils01.undefinedPoint)
					if (this.dataDoc.PrimaryMonitorSize == Screen.FromControl(this).WorkingArea.Size)
					{
						this.StartPosition = FormStartPosition.Manual;
						if (this.dataDoc.StartPosition.X < -100) this.dataDoc.StartPosition = new Point(-100, this.dataDoc.StartPosition.Y);
						if (this.dataDoc.StartPosition.Y < -100) this.dataDoc.StartPosition = new Point(this.dataDoc.StartPosition.X, -100);
						this.Location = this.dataDoc.StartPosition;
					}
					else
						ReInitDlgStartPositions();
				else
				{
					// An explicit start point wins and is also written into dataDoc, so it is
					// saved again on close.
					this.StartPosition = FormStartPosition.Manual;
					this.Location = 
						this.dataDoc.StartPosition = 
						new Point(clockStartPosition.X, clockStartPosition.Y);
					ReInitDlgStartPositions();
				}

			this.inInit = false;
		}

		#region IMain Members

		protected override IMain GetIMain() { return this; }

		public IDataDoc Doc
		{
			get { return this.dataDoc; }
		}

		#endregion

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// Every size change forces the client area back to the case's main client rectangle,
			// so the form's size always follows the case. The null check skips this while
			// combinedClock does not exist yet.
			if (this.combinedClock != null)
			{
				this.SetClientSizeCore(this.MainClientRectangle.Width, this.MainClientRectangle.Height);
				SetCloseButton();
			}
		}

		public Rectangle MainClientRectangle
		{
			get
			{
				return this.case01.MainClientRectangle;
			}
		}

		protected override bool ShowRegister(bool trialEnd)
		{
			return this.mainForm.RgD.ShowRegister(trialEnd, this);
		}

		protected override void OnLoad(EventArgs e)
		{
			this.inInit = true;

			base.OnLoad (e);

			// AddSingleClocksAfterLoad returns false when no options were loaded; the form then
			// starts with a single default main clock.
			if (!AddSingleClocksAfterLoad())
				this.combinedClock.ScManager.AddClock("Clock01", Uni.SingleClockTypes.main);
			this.combinedClock.UseBackgroundPic = true;

			InitBase();
			InitAfterLoadData();

			// The scales are applied here whether or not a file was loaded; without one, they come
			// from whatever dataDoc the base supplied.
			this.case01.Scaler.ScaleFactor = (double)this.dataDoc.Scale;
			this.combinedClock.ScaleClock = this.dataDoc.Scale;
			this.case01.Scaler.FrameScaleFactor = (double)this.dataDoc.FrameScale;

			InitNewCase(true);		

			this.combinedClock.evClocksChanged += new EventHandler(combinedClock_evClocksChanged);

			// Wichtig! sonst wird immer this.ClientSize gezeichnet
			this.Visible  = true; 

			// erzwinget Doppelpufferung !!!
			this.TopMost = this.TopMost;

			this.combinedClock.DoLayoutClocks();

			// CornerForm

			this.cornerForm = new OptionsComp01.CornerForm.CornerForm(); 
			this.cornerForm.Visible = false;
			this.cornerForm.Owner = this;
			this.cornerForm.Init(this.dataDoc);
			this.cornerForm.Location = new Point(-1000, -1000);
			this.cornerForm.Show();
			this.cornerForm.Visible = false;

			this.cornerForm.evVisibleChanged += new EventHandler(cornerForm_evVisibleChanged);
			this.cornerForm.evCtrlMouseEnter += new EventHandler(cornerForm_evCtrlMouseEnter);
			this.cornerForm.evCtrlMouseLeave += new EventHandler(cornerForm_evCtrlMouseLeave);

			this.inInit = false;

			// When opened with a data file outside define mode, the close button is hidden, and
			// SaveData will not write anything.
			if (this.dataFileName != null && !this.clockDefine)
				this.closeButton1.Visible = false;
			
			// *** FirstCall ***

			if (ExtraStatic.firstCall && this.dataFileName == null)
			{
				this.ic = new InfoCtrl01();

				this.ic.evCloseClicked += new EventHandler(ic_evCloseClicked);
				this.ic.BackColor = System.Drawing.SystemColors.Control;

				Size fsize = this.ClientSize;
				Size csize = this.ic.Size;

				// Centres the panel in the client area; for example, a 712x494 client and a
				// 300x200 panel give (206, 147).
				int x = (fsize.Width - csize.Width) / 2;
				int y = (fsize.Height - csize.Height) / 2;
				this.ic.Visible = true;
				this.ic.Location = new Point(x, y);

				this.Controls.Add(this.ic);
				this.ic.BringToFront();

				this.ic.CreateControl();
				
			}

			if (startTour)
				StartTour(true);
		}

		/// <summary>
		/// Removes and disposes the panel, then clears the static flag so it is not shown again
		/// while the process runs.
		/// </summary>
		private void ic_evCloseClicked(object sender, EventArgs e)
		{
			this.Controls.Remove(this.ic);
			this.ic.Dispose();
			this.ic = null;

			ExtraStatic.firstCall = false;

		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The case frame is drawn only while ShowFrame is set; base.OnPaint is not called
			// here.
			if (this.combinedClock != null && this.dataDoc.ShowFrame)
				this.case01.DoPaint(e.Graphics, this);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// The background is painted only in full-screen mode and skipped in every other case.
			if (this.dataDoc.FullScreen)
				base.OnPaintBackground(pevent);
		}

		/// <summary>
		/// Chooses a case descriptor and one of its material names by index. Init calls
		/// MakeNewCase(0, 0), which takes the first of each. Any previous case is disposed before
		/// it is replaced, and the new case gets its own event handlers.
		/// </summary>
		public void MakeNewCase(int cddIndex, int matrialNameIndex)
		{
			CaseDataDescriptor cdd = combClockSelector.CaseDataDescriptors[cddIndex];
			string s = cdd.MatrialNames[matrialNameIndex];
			if (this.case01 != null)
				this.case01.Dispose();
			this.case01 = PrilaZo.CaseComp01.Cases.Case.ConstructCase(cdd, s);
			this.combinedClock.MiddleBitmapData = this.case01.MiddleBitmapData;
			this.combinedClock.MainVisualDataIntern = case01.VisualDataIntern;

			this.case01.evUpdateGui += new Case.DelUpdateGui(CaseDoc_evUpdateGui);
			this.case01.evScaled += new EventHandler(CaseDoc_evScaled);
			this.combinedClock.evAutoScale += new CombinedClock.DelAutoScale(CombinedClock_AutScale);

			this.case01.Init();

			InitNewCase(true);		

			if (this.dataDoc != null)
				Case.ShowFrame = this.dataDoc.ShowFrame;

			// The new case is sized after ShowFrame has been set (see the comment below).
			if (this.dataDoc != null && this.combinedClock != null)
				this.combinedClock.ShowFrame = this.dataDoc.ShowFrame;
			// sized after ShowFrame: the new case measures with or without its frame
			this.SetClientSizeCore(this.MainClientRectangle.Width, this.MainClientRectangle.Height);

			if (this.dataDoc != null)
			{
				// A new case starts with its own scaler, so the stored scale factors are copied
				// onto it again.
				this.case01.Scaler.ScaleFactor = (double)this.dataDoc.Scale;
				this.case01.Scaler.FrameScaleFactor = (double)this.dataDoc.FrameScale;
			}

			this.Invalidate(true);
		}

		#region Events

		private void CaseDoc_evUpdateGui()
		{
			this.Invalidate(true);
		}

		private void MainBmColorManiputlator_evUpdateGui()
		{
			this.Invalidate(true);
		}

		/// <summary>
		/// The combined clock reports a client size and the case rescales itself to fit it.
		/// </summary>
		private void CombinedClock_AutScale(float clientWidth, float clientHeight)
		{
			case01.DoAutoScale(clientWidth, clientHeight);
		}

		private void SetScaledControl()
		{
			// Passes the case's current middle bitmap and top-left rectangle so the clock area
			// lines up with the rescaled frame.
			this.combinedClock.SetScaledControl(this.case01.MiddleBitmapData, this.case01.TopLeftRect);
			this.combinedClock.MiddleBitmapData = this.case01.MiddleBitmapData;
		}

		/// <summary>
		/// After the case has rescaled, the clock area is realigned and the form resized, unless
		/// the combined clock does not exist yet.
		/// </summary>
		private void CaseDoc_evScaled(object sender, EventArgs e)
		{
			if (this.combinedClock != null)
			{	
				SetScaledControl();
				this.SetClientSizeCore(this.MainClientRectangle.Width, this.MainClientRectangle.Height);
			}
			this.Invalidate(true);
		}

		#endregion

		#region IMain Members

		protected override PrilaZo.CaseComp01.Cases.Case CaseIntern
		{
			get { return case01; }
		}

		protected override PrilaZo.CombinedClocks.CombinedClock CombinedClockIntern
		{
			get { return combinedClock; }
		}

		public PrilaZo.InterfSc.ICase Case
		{
			get { return this.case01; }
		}

		public PrilaZo.InterfSc.ICombinedClock CombinedClock
		{
			get { return this.combinedClock; }
		}

		public PrilaZo.InterfSc.IDataDoc DataDoc
		{
			get { return this.dataDoc; }
		}

		public Size CloseButtonDist
		{
			get { return this.closeButtonDist; }
			// Both setters move the close button at once so the new distance or border mode is
			// shown.
			set { this.closeButtonDist = value; SetCloseButton(); }
		}

		public bool CloseButtonOnBorder
		{
			get { return this.closeButtonOnBorder; }
			set { this.closeButtonOnBorder = value; SetCloseButton(); }
		}

		#endregion

		#region DataSaveLoad

		/// <summary>
		/// The unit that is saved and loaded: the data document plus one ScData for each single
		/// clock, in ScManager order.
		/// </summary>
		[Serializable] private class OptionData
		{
			public DataDoc ddoc;
			public ScData[] scDatas;
		}

		private void SaveData()
		{
			// The default path comes from FilePathGraphic. With a data file, saving happens only
			// in clock-define mode, and then goes to that file.
			string path = this.mainForm.GetWorkPath(mainForm.FilePathGraphic, EnFileLoadSave.EnSave);

			if (this.dataFileName != null)
			{
				if (!this.clockDefine)
					return;
				path = this.mainForm.GetWorkPath(dataFileName, EnFileLoadSave.EnSave);
			}

			WorldClockForm.OptionData od = new OptionData();
			od.ddoc = this.dataDoc;

			od.scDatas = new ScData[this.combinedClock.ScManager.Count];

			int i = 0;
			foreach (ISingleClock sci in this.combinedClock.ScManager)
				od.scDatas[i++] = sci.GetScData();

			// FileMode.Create replaces any existing file.
			Stream s = File.Open(path, FileMode.Create);
			BinaryFormatter b = new BinaryFormatter();
			b.Serialize(s, od);
			s.Close();
		}

		private void LoadData()
		{
			string path = this.mainForm.GetWorkPath(this.mainForm.FilePathGraphic, EnFileLoadSave.EnLoad);
			if (this.dataFileName != null)
				path = this.mainForm.GetWorkPath(dataFileName, EnFileLoadSave.EnLoad);

			// A null path means there is nothing to load; optionData stays null and the later load
			// steps return early.
			if (path == null) return;
			Stream s = File.Open(path, FileMode.Open, FileAccess.Read);
			BinaryFormatter b = new BinaryFormatter();
			// The custom binder takes part in resolving the serialized types while the data is
			// being deserialized.
			b.Binder = new PrilaZo.Design01.ScDesigns.SkinDataDeserializationBinder();
			this.optionData = (OptionData)b.Deserialize(s);
			s.Close();

			this.dataDoc = this.optionData.ddoc;
		}

		private bool AddSingleClocksAfterLoad()
		{
			if (this.optionData == null) return false;

			// One clock is added per saved entry, by name. The returned ids are collected so
			// UpdateAddedClocks can finish all of them in one call.
			int[] indices = new int[this.optionData.scDatas.Length];
			ISingleClock[] scA = new ISingleClock[this.optionData.scDatas.Length];

			int i = 0;
			int id;
			foreach (ScData sd in this.optionData.scDatas)
			{
				scA[i] = this.combinedClock.ScManager.AddClock(sd.ClockName, Uni.SingleClockTypes.main, true, out id);
				indices[i++] = id;
			}

			this.combinedClock.ScManager.UpdateAddedClocks(scA, indices);

			return true;
		}

		private void InitAfterLoadData()
		{
			// Copies the loaded document's settings onto the case and the combined clock.
			if (this.optionData == null) return;

			Case.ShowFrame = this.dataDoc.ShowFrame;
			this.combinedClock.ShowFrame = this.dataDoc.ShowFrame;

			this.Case.Scaler.ScaleFactor = (double)this.dataDoc.Scale;
			this.Case.Scaler.FrameScaleFactor = (double)this.dataDoc.FrameScale;

			this.combinedClock.ScManager.CurrentClockType = this.dataDoc.ClockType;
			this.combinedClock.DateSize = this.dataDoc.DateSize;
			this.combinedClock.TimeScale = this.dataDoc.TimeScale;
			this.combinedClock.DateScale = this.dataDoc.DateScale;
			this.combinedClock.CityScale = this.dataDoc.CityScale;
			this.combinedClock.DateFormat = this.dataDoc.DateFormat;
			this.combinedClock.AnaScale = this.dataDoc.AnaScale;
			this.combinedClock.ClockWidth = this.dataDoc.ClockWidth;
			this.combinedClock.ClockHeight = this.dataDoc.ClockHeight;

			// Saved data is applied by position, which relies on AddSingleClocksAfterLoad having
			// added the clocks in the same order; any count mismatch throws.
			if (this.optionData.scDatas.Length != this.combinedClock.ScManager.Count)
				throw new ApplicationException("WorldClockForm : InitAfterLoadData : ScData.Count and SingleClock-Count not identical");

			int i = 0;
			foreach (ScData sci in this.optionData.scDatas)
			{
				this.combinedClock.ScManager[i].SetScData(sci);
				// A clock saved with region "Local" gets a new default LocationData instead of the
				// stored one.
				if (sci.LocationData.Region == "Local")
					this.combinedClock.ScManager[i].LocationData = new PrilaZo.TZones.LocationData();
				i++;
			}

			this.dataDoc.InitAfterLoadData();

			// Clearing optionData makes this a one-time step.
			this.optionData = null;
		}
	
		#endregion

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			CloseAllDialogs();

			// Records the working area size and location that Init compares and reuses on the next
			// start.
			this.dataDoc.PrimaryMonitorSize = Screen.FromControl(this).WorkingArea.Size;
			this.dataDoc.StartPosition = this.Location;

			SaveData();
		}

		private void dataDoc_evFullScreenChanged(bool fullScreen)
		{
		}

		private void dataDoc_evShowInTrayBar(object sender, EventArgs e)
		{
		}


		public event EventHandler evClocksChanged;

		private void combinedClock_evClocksChanged(object sender, EventArgs e)
		{
			// Forwards the combined clock's event with the original sender.
			if (this.evClocksChanged != null)
				this.evClocksChanged(sender, EventArgs.Empty);
		}

		#region Opacity

		public override bool CornerFormVisible { get { return this.cornerFormVisible; } }

		private void cornerForm_evVisibleChanged(object sender, EventArgs e)
		{
			// Records the corner form's visibility, then recalculates the opacity.
			this.cornerFormVisible = ((Control)sender).Visible;
			SetOpacity(true);
		}
		private void cornerForm_evCtrlMouseEnter(object sender, EventArgs e)
		{
			SetOpacity02(true);
		}

		private void cornerForm_evCtrlMouseLeave(object sender, EventArgs e)
		{
			SetOpacity02(false);
		}

		#endregion

		#region IMain Members


		public IGridClockDesign GridClockDesign
		{
			// Always throws, because the graphic clock has no grid design.
			get { throw new NotImplementedException("In graphic clock is GridClockDesign not implemented"); }
		}

		public DataGridTableStyle GridTableStyle
		{
			get { throw new NotImplementedException("In graphic clock is GridTableStyle not implemented"); }
		}

		/// <summary>
		/// The explicit IMain members pass straight through to the Form's own Opacity and TopMost.
		/// </summary>
		double IMain.Opacity
		{
			get { return base.Opacity; }
			set { base.Opacity = value; }
		}
		bool IMain.TopMost
		{
			get { return base.TopMost; }
			set { base.TopMost = value; }
		}

		#endregion
	}


}
