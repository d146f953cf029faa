/*
 * Draws a date cell as two pieces side by side: an abbreviated day of week, then the date in the
 * format chosen by the clock's properties. MyColumn01.FontHasChanged measures the box widths
 * dateDayStrWidth and dateStrWidth beforehand from sample strings, so the pieces line up in every
 * row. Drawing goes to the off-screen bitmap that MyColumn01.Paint supplies, which is why every
 * rectangle starts at the origin.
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
	public class DateColumn01 : MyColumn01	{
		private System.ComponentModel.Container components = null;

		public DateColumn01(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		
		public DateColumn01() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
		
		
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
		
		#region Component Designer generated code
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion


		/// <summary>
		/// Formats with the clock's own DtFormatInfo, so day names and separators follow that
		/// clock's culture. A null or DBNull value draws NullText in both boxes, because both
		/// display flags keep their default of true.
		/// </summary>
		protected override void DoPaint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
			Object val = GetColumnValueAtRow(sResource, rowNum);
			string dateText = null;
			string dateDayOfWeekStr = null;
			bool dispDayOfWeek = true;
			bool dispDate = true;
			if (val == null || val == DBNull.Value) {
				dateText = NullText;
				dateDayOfWeekStr = NullText;
			} else {
				IGridDataTime dateValue = (IGridDataTime)val;
				dateDayOfWeekStr = dateValue.Time.ToString("ddd ", dateValue.GridData.SingleClock.DtFormatInfo);
				// For 24 March 2004, Slash gives "24 / 03 / 04" and Point gives "24.03 04". Any
				// other DateFormat falls back to month first, giving "03 / 24 / 04". Each slash is
				// the culture's date separator, not a literal slash.
				if (dateValue.GridData.SingleClock.ScProp.DateFormat == DateFormat.Slash) {
					dateText = dateValue.Time.ToString("dd / MM / yy", dateValue.GridData.SingleClock.DtFormatInfo);
				} else if (dateValue.GridData.SingleClock.ScProp.DateFormat == DateFormat.Point) {
					dateText = dateValue.Time.ToString("dd.MM yy", dateValue.GridData.SingleClock.DtFormatInfo);
				} else {
					dateText = dateValue.Time.ToString("MM / dd / yy", dateValue.GridData.SingleClock.DtFormatInfo);
				}
				dispDayOfWeek = dateValue.GridData.SingleClock.ScProp.ShowDayOfWeek;
				// The date is hidden only for the None date size; every other size shows it.
				dispDate = dateValue.GridData.SingleClock.ScProp.DateSize != DateSize.None;
			}

			Font font = DataGridTableStyle.DataGrid.Font;
			// The whole cell is filled first: with alternating row colors when the line marker is
			// off, otherwise with the grid's brush.
			DoFill(grGraph, true, new Rectangle(0,0, bounds.Width, bounds.Height), rowNum, backBrush);
			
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
			
			// With the line marker on, the brush passed in by the grid is used; otherwise the
			// column's own brush built from the table style's ForeColor.
			if (dispDayOfWeek) {
				if (showLineMarker) {
					grGraph.DrawString(dateDayOfWeekStr, font, foreBrush, new Rectangle(0,0, dateDayStrWidth, drawingRect.Height), format);
				} else {
					grGraph.DrawString(dateDayOfWeekStr, font, myForeBrush, new Rectangle(0,0, dateDayStrWidth, drawingRect.Height), format);
				}
			}
			// When the day is shown, the date starts right after the day box at x =
			// dateDayStrWidth. When the day is hidden, the date moves to x = 0. When the date is
			// hidden, nothing more is drawn.
			if (dispDayOfWeek && dispDate) {
				if (showLineMarker) {
					grGraph.DrawString(dateText, font, foreBrush, new Rectangle(dateDayStrWidth,0, dateStrWidth, drawingRect.Height), format);
				} else {
					grGraph.DrawString(dateText, font, myForeBrush, new Rectangle(dateDayStrWidth,0, dateStrWidth, drawingRect.Height), format);
				}
			} else if (dispDate) {
				if (showLineMarker) {
					grGraph.DrawString(dateText, font, foreBrush, new Rectangle(0,0, dateStrWidth, drawingRect.Height), format);
				} else {
					grGraph.DrawString(dateText, font, myForeBrush, new Rectangle(0,0, dateStrWidth, drawingRect.Height), format);
				}
			}
		}
	}
}
