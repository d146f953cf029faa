/*
 * Base column style for the clock list grid. It measures sample strings in the grid font to size
 * each column, keeps its own background and text brushes in step with the table style colors, and
 * paints every cell through an off-screen bitmap. The grid calls Paint, which prepares the bitmap
 * and calls the virtual DoPaint that each subclass overrides; subclasses then use DoFill and
 * DoPaint02 or draw the pieces themselves. FontHasChanged must run once the grid handle exists, so
 * that widths such as dateStrWidth and timeDiffWidth are set before painting. Editing is disabled:
 * Edit and Abort do nothing and Commit reports success.
 */
namespace PrilaZo.ListClock.grid01	{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PrilaZo.InterfSc;
	using PrilaZo.Uni;


	/// <summary>
	/// Zusammenfassung für Column01.
	/// </summary>
	public class MyColumn01 : DataGridColumnStyle	{
		/// <summary>
		/// Sample time strings for measuring the Time column width. ScPropsChanged copies one of
		/// them into refTimeStr, depending on which parts the clocks show.
		/// </summary>
		private const string refTimeStrAmSec = "12:13:24 am";
		private const string refTimeStrSec = "12:13:24";
		private const string refTimeStrAm = "12:13 am";
		private const string refTimeOnlyStr = "m2:13";
		private const string refDateStr01 = "m2 / 24 / 04";
		private const string refDateDayStr01 = "MMn ";
		private const string refDateDayStr02 = "Datm";
		private const string refOtherStr = "aaaaaaaaaaaaaaaaaaaaaaaaaa";

		private System.ComponentModel.Container components = null;

		#region member variables
		private DataGrid dg;
		/// <summary>
		/// The column's own brushes for even rows, odd rows and text, used whenever the line marker
		/// is off. ChangeBrushes disposes and replaces them, so the gray and black start values
		/// last only until the column joins a table style.
		/// </summary>
		protected Brush myBackbrush = new SolidBrush(Color.Gray);
		protected Brush myAltnatingBackBrush = new SolidBrush(Color.Gray);
		protected Brush myForeBrush = new SolidBrush(Color.Black);
		/// <summary>
		/// Pixel widths of the sub-boxes in the Date and time-difference columns, set by
		/// FontHasChanged. They stay 0 until FontHasChanged has run for a matching MappingName.
		/// </summary>
		protected int dateStrWidth, dateDayStrWidth, timeDiffMinusWidth, timeDiffWidth;
		/// <summary>
		/// When true, cells use the brushes the grid passes to Paint instead of the column's own
		/// brushes.
		/// </summary>
		protected bool showLineMarker = false;

		/// <summary>
		/// Sample texts, one per kind of column, measured by FontHasChanged to set that column's
		/// width.
		/// </summary>
		private string refCityStr = "New York City";
		private string refCountryStr = "United State of America";
		private string refRegionStr = "Indian Occ..";
		private string refTimeDiffStr = "00m00";
		// The sign box holds "+" too, the wider sign; Mono measures without the padding Windows adds.
		private string refTimeDiffMinusStr = "+";
		private string refTimeZoneStr = "mmmmmmmmmmmmmmmmmm";
		private string refDeltaDTSStr = "Delta DTS";
		private string refIsDayLightSavmingTimeStr = "Is DST";
		private string refUtcOffWithDTSStr = "Offs + DTS";
		private string refTimeStr = "12:13:24 am";
		private string refDateStr = "m2 / 24 / 04";
		private string refDateDayStr = "MMn ";
		/// <summary>
		/// Row height reported to the grid through GetMinimumHeight; FontHasChanged sets it to the
		/// measured text height.
		/// </summary>
		private int minimumHeight = 5;
		/// <summary>
		/// Off-screen bitmap that Paint reuses for as long as the cell size stays the same.
		/// </summary>
		private Bitmap graphicsBm = null;
		#endregion



		#region constructor
		public MyColumn01(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		
		public MyColumn01() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
		#endregion



		#region destructor / dispose
		/// <summary> 
		/// Nicht mehr verwendete Ressourcen bereinigen.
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
		
		#region Component Designer generated code
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion



		#region DataGridTableStyle change
		/// <summary>
		/// Runs when the column is attached to a grid. It subscribes to the table style's color
		/// events and rebuilds the brushes at once, so DataGridTableStyle must already be set when
		/// this runs.
		/// </summary>
		protected override void SetDataGridInColumn(DataGrid value) {
			// get and store your associated DataGrid. Pass it on to base class
			base.SetDataGridInColumn(value);
			dg = value;

			// Add and event listener when the DataGridTableStyle changes
			DataGridTableStyle.BackColorChanged+=new EventHandler(DataGridTableStyle_BackColorChanged);
			DataGridTableStyle.AlternatingBackColorChanged+=new EventHandler(DataGridTableStyle_AlternatingBackColorChanged);
			DataGridTableStyle.ForeColorChanged+=new EventHandler(DataGridTableStyle_ForeColorChanged);
			ChangeBrushes();
		}
		#endregion


		#region get / set
		public bool ShowLineMarker {
			set {
				showLineMarker = value;
			}
				
			get {
				return showLineMarker;
			}
		} 			


		/// <summary>
		/// Measures refStr on a temporary Graphics of the grid with a layout width of 10000, so
		/// that the sample strings fit on one line. The Graphics is disposed before returning.
		/// </summary>
		protected SizeF GetFontRefData(Font font, string refStr) {
			Graphics gr = DataGridTableStyle.DataGrid.CreateGraphics();
			StringFormat format = new StringFormat();
			SizeF size = gr.MeasureString(refStr, font, 10000, format);
			gr.Dispose();
			
			return size;
		}
		#endregion


		#region ScProps changed
		/// <summary>
		/// Chooses sample strings from flags describing all clocks, then re-measures with the
		/// grid's current font. If allClockNotAmPm and allClocksNotSec are both true, the short
		/// "m2:13" is used. If only allClocksNotSec is true, "12:13 am" is used, and if only
		/// allClockNotAmPm is true, "12:13:24". If neither is true, allClocksOnlyAmOrSec selects
		/// "12:13 am", and otherwise the full "12:13:24 am" is used.
		/// </summary>
		public void ScPropsChanged(bool allClockNotAmPm, bool allClocksNotSec, bool allClocksOnlyAmOrSec, bool allClockNotShowDayOfWeek, bool allClockNotShowDate) {
			// time string
			if (allClockNotAmPm && allClocksNotSec != false) {
				refTimeStr = refTimeOnlyStr;

			} else if (allClockNotAmPm && !allClocksNotSec)	{
				refTimeStr = refTimeStrSec;

			} else if (!allClockNotAmPm && allClocksNotSec != false) {
				refTimeStr = refTimeStrAm;

			} else if (allClocksOnlyAmOrSec) {
				refTimeStr = refTimeStrAm;

			} else {
				refTimeStr = refTimeStrAmSec;
			}
			// day of week string
			if (allClockNotShowDayOfWeek) {
				// A null sample leaves the matching width at 0 in FontHasChanged, so the hidden
				// part takes no space in the column.
				refDateDayStr = null;
			} else {
				refDateDayStr = refDateDayStr01;
			}
			// date string
			if (allClockNotShowDate) {
				refDateStr = null;
			} else {
				refDateStr = refDateStr01;
			}
			// date string
			if (allClockNotShowDate && !allClockNotShowDayOfWeek) {
				refDateDayStr = refDateDayStr02;
			}
			FontHasChanged(DataGridTableStyle.DataGrid.Font);
		
		}
		#endregion



		#region font has changed
		/// <summary>
		/// Picks the sample string by MappingName and measures it in newFont. Width becomes the
		/// measured width plus 5 percent, and minimumHeight becomes its height. Before the grid's
		/// handle is created the method returns at once, so Width and minimumHeight keep their old
		/// values until a later call.
		/// </summary>
		public void FontHasChanged(Font newFont) {
			if (!DataGridTableStyle.DataGrid.IsHandleCreated) {
				return;
			}
			SizeF size = new Size(0,0);
			SizeF dateSize = new Size(0,0);
			SizeF dateDaySize = new Size(0,0);

			SizeF refSize01 = new Size(0,0);
			SizeF refSize02 = new Size(0,0);
			switch(MappingName)	{
				case "Location":	// location
					size = GetFontRefData(newFont, refCityStr);
					break;
				case "Country":	// country
					size = GetFontRefData(newFont, refCountryStr);
					break;
				case "Region":	// region
					size = GetFontRefData(newFont, refRegionStr);
					break;
				case "Time":	// time
					size = GetFontRefData(newFont, refTimeStr);
					break;
				case "UtcOffset":	// time diff
				// The sign box and the hours:minutes box are measured separately into
				// timeDiffMinusWidth and timeDiffWidth for TimeSpanColumn01, and the column width
				// is their sum.
				case "TimeDiffToLocal":
					refSize01 = GetFontRefData(newFont, refTimeDiffStr);
					timeDiffWidth = (int) refSize01.Width;
					refSize02 = GetFontRefData(newFont, refTimeDiffMinusStr);
					timeDiffMinusWidth = (int) refSize02.Width;
					size = new SizeF(refSize01.Width + refSize02.Width, refSize01.Height);
					break;
				case "UtcOffsetWithDaylight":
					// These columns take their width from their label sample, but still record the
					// two sub-box widths.
					size = GetFontRefData(newFont, refUtcOffWithDTSStr);
					
					refSize01 = GetFontRefData(newFont, refTimeDiffStr);
					timeDiffWidth = (int) refSize01.Width;
					refSize02 = GetFontRefData(newFont, refTimeDiffMinusStr);
					timeDiffMinusWidth = (int) refSize02.Width;
					break;
				case "DayLightSavingTimeDelta":
					size = GetFontRefData(newFont, refDeltaDTSStr);
					
					refSize01 = GetFontRefData(newFont, refTimeDiffStr);
					timeDiffWidth = (int) refSize01.Width;
					refSize02 = GetFontRefData(newFont, refTimeDiffMinusStr);
					timeDiffMinusWidth = (int) refSize02.Width;
					break;
				case "TimeZoneName":	// time zone name
					size = GetFontRefData(newFont, refTimeZoneStr);
					break;
				case "IsDaylightSavingTime":	// dayligt saving time
					size = GetFontRefData(newFont, refIsDayLightSavmingTimeStr);
					break;
				// A part whose sample is null keeps a size of 0, so its box width is 0 and it adds
				// nothing to the column width.
				case "Date":
					if (refDateStr != null) {
						dateSize = GetFontRefData(newFont, refDateStr);
					}
					if (refDateDayStr != null) {
						dateDaySize = GetFontRefData(newFont, refDateDayStr);
					}
					dateDayStrWidth = (int) dateDaySize.Width;
					dateStrWidth = (int) dateSize.Width;

					break;
				default:	// unknown
					size = GetFontRefData(newFont, refOtherStr);
					break;
			}
			if (MappingName == "Date") {
				// For example, a date width of 80 and a day width of 40 give (80 + 40) * 1.05 =
				// 126. The height comes from the date sample alone, so it is 0 when the date is
				// hidden.
				Width = (int) ((dateSize.Width + dateDaySize.Width) * 1.05);
				minimumHeight = (int) dateSize.Height;
			} else {
				// A 200-pixel sample gives Width = 210; the int cast drops any fraction.
				Width = (int) (size.Width * 1.05);
				minimumHeight = (int) size.Height;
			}
		}

		protected override int GetMinimumHeight() {
			return minimumHeight;
		}
		#endregion


		#region painting
		/// <summary>
		/// The two shorter Paint overloads draw nothing; only the overload that takes brushes
		/// paints.
		/// </summary>
		protected override void Paint(Graphics grGraph, Rectangle rectBounds, CurrencyManager sResource, int rowNum) {
		}


		protected override void Paint(Graphics grGraph, Rectangle rectBounds, CurrencyManager sResource, int rowNum, bool bAlignToRight) {
		}


		/// <summary>
		/// Reuses graphicsBm while the cell size is unchanged; otherwise disposes it and creates a
		/// new 24-bit bitmap of the cell size. Subclasses draw into the bitmap with coordinates
		/// starting at 0,0, and the finished image is then copied onto bounds in one step.
		/// </summary>
		protected override void Paint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
			if (graphicsBm == null || graphicsBm.Width != bounds.Width || graphicsBm.Height != bounds.Height) {
				if (graphicsBm != null) {
					graphicsBm.Dispose();
				}
				graphicsBm = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			}
			Graphics gr = Graphics.FromImage(graphicsBm);
				
			Object val = GetColumnValueAtRow(sResource, rowNum);
			bool markerBorderNecessary = false;
			// A non-null value must implement IGridDataType. If its clock's ShowMarkerBorder is
			// set, a 2-pixel red frame is drawn after the cell content, so the frame stays on top.
			if (val != null && val != DBNull.Value) {
				IGridDataType gridData = (IGridDataType)val;
				if (gridData.GridData.SingleClock.ScProp.ShowMarkerBorder) {
					markerBorderNecessary = true;
				}
			}
			DoPaint(gr, bounds, sResource, rowNum, backBrush, foreBrush, alignToRight);
			if (markerBorderNecessary) {
				Pen pen = new Pen(Color.Red, 2);
				gr.DrawRectangle(pen,  1,1, bounds.Width-2, bounds.Height-2);
				pen.Dispose();
			}
			gr.Dispose();
			grGraph.DrawImage(graphicsBm, bounds, 0,0,bounds.Width, bounds.Height, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Each cell type overrides this to draw into the off-screen Graphics; the base version
		/// draws nothing.
		/// </summary>
		protected virtual void DoPaint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
		}

		/// <summary>
		/// With the line marker off, rows alternate: rows 0, 2, 4 get the BackColor brush and rows
		/// 1, 3, 5 the AlternatingBackColor brush. With the marker on, the grid's backBrush fills
		/// every row. Only the size of bounds is used, because drawing starts at the bitmap origin.
		/// </summary>
		protected void DoFill(Graphics grGraph, bool fill, Rectangle bounds, int rowNum, Brush backBrush) {
			if (fill) {
				if (!showLineMarker) {
					if (rowNum % 2 == 0) {
						grGraph.FillRectangle(myBackbrush, new Rectangle(0,0, bounds.Width, bounds.Height));
					} else {
						grGraph.FillRectangle(myAltnatingBackBrush, new Rectangle(0,0, bounds.Width, bounds.Height));
					}
				} else {
					grGraph.FillRectangle(backBrush, new Rectangle(0,0, bounds.Width, bounds.Height));
				}
			}
		}

		/// <summary>
		/// Shared painter for a single text: an optional fill, then the text drawn without wrapping
		/// across the whole cell width, aligned by the column's Alignment.
		/// </summary>
		protected void DoPaint02(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, string text, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight, bool fill) {
			Font font = DataGridTableStyle.DataGrid.Font;
			
			DoFill(grGraph, fill, bounds, rowNum, backBrush);
			
			StringFormat format = new StringFormat();
			format.FormatFlags = StringFormatFlags.NoWrap;
			if (this.Alignment == HorizontalAlignment.Left) {
				format.Alignment = StringAlignment.Near;
			} else if (this.Alignment == HorizontalAlignment.Right) {
				format.Alignment = StringAlignment.Far;
			} else {
				format.Alignment = StringAlignment.Center;
			}
			Rectangle drawingRect = bounds;
			
			drawingRect.Y += 2;
			
			if (showLineMarker) {
				grGraph.DrawString(text, font, foreBrush, new Rectangle(0,0, drawingRect.Width, drawingRect.Height), format);
			} else {
				grGraph.DrawString(text, font, myForeBrush, new Rectangle(0,0, drawingRect.Width, drawingRect.Height), format);
			}		
		}
		#endregion


		#region DataGridTableStyle.XYZChanged event handlers
		private void DataGridTableStyle_BackColorChanged(object sender, EventArgs e) {
			ChangeBrushes();
		}


		private void DataGridTableStyle_AlternatingBackColorChanged(object sender, EventArgs e) {
			ChangeBrushes();
		}
		

		private void DataGridTableStyle_ForeColorChanged(object sender, EventArgs e) {
			ChangeBrushes();
		}
		
		/// <summary>
		/// Disposes each old brush before creating its replacement from the table style's current
		/// colors.
		/// </summary>
		private void ChangeBrushes() {
			myBackbrush.Dispose();
			myBackbrush = new SolidBrush(DataGridTableStyle.BackColor);
			myAltnatingBackBrush.Dispose();
			myAltnatingBackBrush = new SolidBrush(DataGridTableStyle.AlternatingBackColor);
			myForeBrush.Dispose();
			myForeBrush = new SolidBrush(DataGridTableStyle.ForeColor);
		}
		#endregion


		#region not used
		/// <summary>
		/// Editing is not supported: no editor is shown, and Commit reports success without storing
		/// anything.
		/// </summary>
		protected override void Abort(int rowNum) {
		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) {
		}


		protected override bool Commit(CurrencyManager dataSource, int rowNum) {
			return true;
		}
		#endregion


		/// <summary>
		/// Fixed small preferred sizes; the real column width is set by FontHasChanged.
		/// </summary>
		protected override Size GetPreferredSize(Graphics g, object value) {
			return new Size(5,5);
		}


		protected override int GetPreferredHeight(Graphics g, object value) {
			return 5;
		}
	}
}
