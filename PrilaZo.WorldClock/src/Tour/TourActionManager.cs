/*
 * Runs a guided tour of the world clock one step at a time. NextStep opens, moves and closes a
 * graphic clock or a list clock through the main form, then sets scale, layout, design, colour and
 * font values on that clock's document and design objects. Only one clock is tracked at a time, in
 * main and dataDoc. An Open method does nothing while its clock's design object is still set, and
 * a Close method clears those fields so the next Open shows a fresh clock. The first time a step
 * changes a scale, size, colour or font, the clock's own value is stored so an earlier step can
 * put it back when shown again, and flags record passed steps so a step reached from either side
 * can rebuild the state it needs.
 */
namespace PrilaZo.WorldClock.Tour {
	using PrilaZo.InterfSc;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;

	public class TourActionManager : PrilaZo.InterfSc.ITourActionManager {
		private System.Windows.Forms.Form tourForm;
		private PrilaZo.InterfSc.IMainForm mainForm;
		private PrilaZo.InterfSc.IMain main;
		private PrilaZo.InterfSc.IDataDoc dataDoc;
		private PrilaZo.Designer.UserDesigner userDesigner;
		private PrilaZo.Designer.GraphicDesignExternManager graphicDesignExternManager;
		private System.Windows.Forms.DataGridTableStyle gridTableStyle;
		private PrilaZo.InterfSc.IGridClockDesign gridClockDesign;
		private PrilaZo.LocationDbComp01.LocationDb locationDb;
		/// <summary>
		/// Shown by the Start step and closed by the next step; tff is shown by End and closed by
		/// ListClockDesignFont when the user steps back.
		/// </summary>
		private TourStartForm tsf;
		private TourFiniForm tff;
		private Color lclockBackColor;
		private Color lclockAlternativeColor;
		private Color lclockHeaderBackColor;
		private Font lclockOrigFont;
		private Size lclockOrigSize;
		private float gclockOrigScal;
		private float gclockOrigAnaScale;
		private float gclockOrigFrameScale;
		/// <summary>
		/// Set by Digi4 and cleared by Led; Digi5 uses it to tell whether the graphic clock still
		/// carries Digi3's setup or has to be rebuilt.
		/// </summary>
		private bool passedDigi4 = false;
		/// <summary>
		/// Set by Digi5 and cleared by ListClockDesign; Led uses it to choose which clock to close,
		/// graphic when reached forward and list when reached backward.
		/// </summary>
		private bool passedDigi5 = false;
		/// <summary>
		/// Set by ListClockDesignB and cleared by End; the Font step uses it to know whether the
		/// list clock is still open.
		/// </summary>
		private bool passedListDesignB = false;
		//----------------------- ctor ----------------------------
		/// <summary>
		/// The tour form owns the start and end forms. The sizes -1 and the colour Black mean
		/// "nothing stored yet"; NextStep stores the clock's own values the first time it changes them.
		/// </summary>
		public TourActionManager(PrilaZo.InterfSc.IMainForm mainForm, System.Windows.Forms.Form tourForm) {
			this.mainForm = mainForm;
			this.tourForm = tourForm;
			this.gclockOrigScal = -1;
			this.gclockOrigAnaScale = -1;
			this.gclockOrigFrameScale = -1;
			this.lclockOrigSize = new Size(-1, -1);
			this.lclockBackColor = Color.Black;
		}
		//----------------------- locationDb ----------------------------
		private void LoadLocationDb() {
			// Reads the whole location database from the LocDb.ldb work file with BinaryFormatter;
			// the cast needs the stored root object to be a LocationDb.
			string path01 = mainForm.GetWorkPath("LocDb.ldb", EnFileLoadSave.EnLoad);
			System.IO.Stream stream = System.IO.File.Open(path01, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =  new BinaryFormatter();
			this.locationDb = (PrilaZo.LocationDbComp01.LocationDb ) formatter.Deserialize(stream);
			stream.Close();
		}
		//--------------- Clocks---------------------------
		private void OpenGraphicClock(string dataPath, string dsnPath, System.Drawing.Point pos) {
			// userDesigner marks an open graphic clock, so a second call while one is open keeps
			// that clock and ignores the new paths and position.
			if (userDesigner == null) {
				this.main = this.mainForm.ShowGraphicClock(dataPath, dsnPath, pos);
				this.dataDoc = main.Doc;
				// The returned IMain is cast to WorldClockFormBase to reach its UserDesigner,
				// whose extern manager the design steps use.
				userDesigner = ((WorldClockFormBase)main).UserDesigner;
				graphicDesignExternManager = userDesigner.GetGraphicDesignExternManager();
			}
		}
		private void OpenListClock(string dataPath, string dsnPath, System.Drawing.Point pos) {
			// gridClockDesign marks an open list clock in the same way userDesigner marks a
			// graphic one.
			if (this.gridClockDesign == null) {
				this.main = this.mainForm.ShowListClock(true, dataPath, dsnPath, pos);
				this.dataDoc = main.Doc;
				this.gridClockDesign = main.GridClockDesign;
				this.gridTableStyle = main.GridTableStyle;
			}
		}
		/// <summary>
		/// The main form closes the window before the extern manager is closed; userDesigner is
		/// cleared last because OpenGraphicClock tests it.
		/// </summary>
		private void CloseGClock() {
			if (this.userDesigner != null) {
				this.mainForm.CloseGraphicClock();
				this.main = null;
				this.dataDoc = null;
				this.userDesigner.CloseGraphicDesignExternManager();
				graphicDesignExternManager = null;
				userDesigner = null;
			}
		}
		private void CloseLClock() {
			if (this.gridClockDesign != null) {
				this.mainForm.CloseListClock(true);
				this.main = null;
				this.dataDoc = null;
				this.gridClockDesign = null;
				this.gridTableStyle = null;
			}
		}
		/// <summary>
		/// Each Close does nothing when its clock is not open, so calling both is harmless.
		/// </summary>
		public void CloseAll(){
			this.CloseGClock();
			this.CloseLClock();
		}
		/// <summary>
		/// Each case expects the clock left open by its neighbouring steps. dPos is the base
		/// position and other places are offsets from it; GraphicClockFrameSmall, for example, puts
		/// the window at (350 + 100, 100 - 50) = (450, 50).
		/// </summary>
		public void NextStep(PrilaZo.InterfSc.TourIds tourId) {
			System.Drawing.Point dPos = new Point(350, 100);
			switch (tourId) {
				case PrilaZo.InterfSc.TourIds.Start:
					this.CloseGClock();
					tsf = new TourStartForm();
					tsf.Location = dPos;
					tsf.Owner = tourForm;
					tsf.Show();
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockOpensCentered:
					// tsf is only created in the Start step, so this step expects Start to have
					// run before it.
					tsf.Close();
					tsf.Dispose();
					this.OpenGraphicClock("tourGrDa01.dta", "tourGrDsn01.dta", dPos);
					// On the first visit the value is still -1 and the scale from the data file
					// stands; when coming back from Bigger, the stored scale is put back.
					if (this.gclockOrigScal != -1) this.dataDoc.Scale = gclockOrigScal;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockBigger:
					// First visit: the file's scale is stored, say 1.0, then replaced by 2.3, and
					// stepping back to OpensCentered restores 1.0.
					if (this.gclockOrigScal == -1) this.gclockOrigScal = this.dataDoc.Scale;
					this.dataDoc.Scale = 2.3f;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClocksinLine2AndSmall:
					((System.Windows.Forms.Form)main).Location = dPos;
					this.dataDoc.Scale = 0.9f;
					this.dataDoc.ClocksInLine = 2;
					// Undoes FrameSmall's 0.4 when the user steps back from it.
					if (this.gclockOrigFrameScale != -1) this.dataDoc.FrameScale = gclockOrigFrameScale;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockFrameSmall:
					((System.Windows.Forms.Form)main).Location = new Point(dPos.X + 100, dPos.Y - 50);
					if (this.gclockOrigFrameScale == -1) this.gclockOrigFrameScale = this.dataDoc.FrameScale;
					this.dataDoc.FrameScale = 0.4f;
					this.dataDoc.ClocksInLine = 1;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockinLine10:
					((System.Windows.Forms.Form)main).Location = new Point(dPos.X - 340, dPos.Y + 300);
					// Undoes AnaSmall's 0.8 when the user steps back from it.
					if (this.gclockOrigAnaScale != -1) this.dataDoc.AnaScale = gclockOrigAnaScale;
					this.dataDoc.ClocksInLine = 10;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockAnaSmall:
					if (this.gclockOrigAnaScale == -1) this.gclockOrigAnaScale = this.dataDoc.AnaScale;
					this.dataDoc.AnaScale = 0.8f;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockAna8:
					this.dataDoc.ClockType = PrilaZo.Uni.ClockType.AnalogDigital;
					this.dataDoc.AnaScale = 0.6f;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockToSpreads:
					((System.Windows.Forms.Form)main).Location = new Point(dPos.X - 340, dPos.Y + 300);
					this.dataDoc.AnaScale = 0.8f;
					this.dataDoc.ClocksInLine = 10;
					this.dataDoc.ClockType = PrilaZo.Uni.ClockType.Analog;
					this.dataDoc.Scale = 0.9f;
					// SelectDesign picks a design by two indices; the later steps vary only the
					// second index or the pointer and decoration indices.
					graphicDesignExternManager.SelectDesign(6,0);;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockToComLight:
					((System.Windows.Forms.Form)main).Location = dPos;
					this.dataDoc.AnaScale = 0.8f;
					this.dataDoc.ClockType = PrilaZo.Uni.ClockType.AnalogDigital;
					this.dataDoc.ClocksInLine = 2;
					this.dataDoc.Scale = 1.6f;
					graphicDesignExternManager.SelectDesign(16, 0);
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockToComLightCityBlack:
					graphicDesignExternManager.SelectDesign(16, 1);
					graphicDesignExternManager.CityColor = Color.Black;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockToComLightCityBlue:
					graphicDesignExternManager.SelectDesign(16, 1);
					graphicDesignExternManager.CityColor = Color.Blue;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockToIntrinsic:
					graphicDesignExternManager.SelectDesign(45, 0);
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockDesignDigi1:
					graphicDesignExternManager.SelectDesign(87, 0);
					dataDoc.ClockType = PrilaZo.Uni.ClockType.AnalogDigital;
					// Takes the scale stored by the Bigger step, so it relies on that step having
					// run earlier.
					dataDoc.Scale = gclockOrigScal;
					dataDoc.ClocksInLine = 2;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockDesignDigi2:
					graphicDesignExternManager.SelectDesign(87, 0);
					dataDoc.ClocksInLine = 10;
					dataDoc.ClockType = PrilaZo.Uni.ClockType.Analog;
					dataDoc.Scale = 1.0f;
					graphicDesignExternManager.DecoIndex = 0;
					graphicDesignExternManager.MainPointerIndex = 2;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockDesignDigi3:
					graphicDesignExternManager.SelectDesign(6, 0);
					dataDoc.ClocksInLine = 2;
					dataDoc.ClockType = PrilaZo.Uni.ClockType.AnalogDigital;
					dataDoc.Scale = 1.5f;
					graphicDesignExternManager.DecoIndex = 5;
					graphicDesignExternManager.MainPointerIndex = 0;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockDesignDigi4:
					this.graphicDesignExternManager.MainPointerIndex = 1;
					this.passedDigi4 = true;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockDesignDigi5:
					// When reached backward from Led, the second graphic clock is open, so it is
					// closed and the first data file reopened. Close must come first, because Open
					// does nothing while a clock is open. Then Digi3's settings are applied again,
					// together with the ana and frame scales of the earlier steps.
					if (!passedDigi4) {
						this.CloseGClock();
						this.OpenGraphicClock("tourGrDa01.dta", "tourGrDsn01.dta", dPos);
						this.graphicDesignExternManager.SelectDesign(6,0);;
						dataDoc.ClocksInLine = 2;
						dataDoc.ClockType = PrilaZo.Uni.ClockType.AnalogDigital;
						dataDoc.Scale = 1.5f;
						graphicDesignExternManager.DecoIndex = 5;
						dataDoc.AnaScale = 0.8f;
						dataDoc.FrameScale = 0.4f;
					}
					this.graphicDesignExternManager.MainPointerIndex = 2;
					this.passedDigi5 = true;
					break;
				case PrilaZo.InterfSc.TourIds.GraphicClockDesignLed:
					this.passedDigi4 = false;
					// Reached forward, the graphic clock from Digi5 is open; reached backward from
					// ListClockDesign, the list clock is open instead.
					if (this.passedDigi5)
						this.CloseGClock();
					else
						this.CloseLClock();
					this.OpenGraphicClock("tourGrDa02.dta", "tourGrDsn02.dta", dPos);
					break;
				case PrilaZo.InterfSc.TourIds.ListClockDesign:
					// Clearing the flag makes Led, when reached backward from here, close the list
					// clock rather than a graphic one.
					passedDigi5 = false;
					CloseGClock();
					OpenListClock("tourLiDa01.dta", "tourLiDsn01.dta", dPos);
					// The first visit stores the list window's own size; later visits set it back
					// after ListClockDesignStd changed the width.
					if (this.lclockOrigSize.Width == -1) this.lclockOrigSize = ((System.Windows.Forms.Form)main).Size;
					if (this.lclockOrigSize.Width != -1) ((System.Windows.Forms.Form)main).Size = lclockOrigSize;
					((System.Windows.Forms.Form)main).Location = dPos;
					break;
				case PrilaZo.InterfSc.TourIds.ListClockDesignStd:
					((System.Windows.Forms.Form)main).Width = 800;
					((System.Windows.Forms.Form)main).Location = new Point(dPos.X - 340, dPos.Y + 220);
					// Black means no colours are stored yet, so the grid's own three colours are
					// read once, before ListClockDesignB changes them.
					if (this.lclockBackColor == Color.Black) {
						this.lclockAlternativeColor = gridClockDesign.ClockAlternatingBackColor;
						this.lclockBackColor = gridClockDesign.ClockBackColor;
						this.lclockHeaderBackColor = gridClockDesign.ClockHeaderBackColor;
					}
					// Puts the stored colours back, undoing ListClockDesignB's blues when stepping
					// back from it.
					gridClockDesign.ClockAlternatingBackColor = lclockAlternativeColor;
					gridClockDesign.ClockBackColor = lclockBackColor;
				    gridClockDesign.ClockHeaderBackColor = lclockHeaderBackColor;
					break;
				case PrilaZo.InterfSc.TourIds.ListClockDesignB:
					((System.Windows.Forms.Form)main).Size = lclockOrigSize;
					((System.Windows.Forms.Form)main).Location = dPos;
					gridClockDesign.ClockAlternatingBackColor = Color.LightSkyBlue;
					gridClockDesign.ClockBackColor = Color.LightBlue;
					gridClockDesign.ClockHeaderBackColor = Color.SkyBlue;
					// The font is null until the Font step has run; after that it undoes the Arial
					// 22 font on a step back.
					if (this.lclockOrigFont != null) gridClockDesign.ClockFont = lclockOrigFont;
					this.passedListDesignB = true;
					break;
				case PrilaZo.InterfSc.TourIds.ListClockDesignFont:
					// tff exists only when stepping back from End, which shows it.
					if (this.tff != null) {
						this.tff.Close();
						this.tff = null;
					}
					// Reached backward from End, the list clock was closed there and has to be
					// reopened and placed again.
					if (!this.passedListDesignB) {
						this.OpenListClock("tourLiDa01.dta", "tourLiDsn01.dta", dPos);
						((System.Windows.Forms.Form)main).Location = dPos;
					}
					// The current font is kept before the large font replaces it, so
					// ListClockDesignB can restore it.
					this.lclockOrigFont = gridClockDesign.ClockFont;
					((System.Windows.Forms.Form)main).Width = 800;
					((System.Windows.Forms.Form)main).Height = 470;
					gridClockDesign.ClockAlternatingBackColor = Color.LightGray;
					gridClockDesign.ClockBackColor = Color.LightGoldenrodYellow;
					gridClockDesign.ClockHeaderBackColor = Color.LightGray;
					gridClockDesign.ClockFont = new Font("Arial", 22);
					break;
				case PrilaZo.InterfSc.TourIds.End:
					// Clearing the flag makes the Font step reopen the list clock that is closed
					// here.
					this.passedListDesignB = false;
					CloseLClock();
					this.tff = new TourFiniForm();
					this.tff.Location = dPos;
					this.tff.Owner = tourForm;
					tff.Show();
					break;
			}
		}
	}
}
