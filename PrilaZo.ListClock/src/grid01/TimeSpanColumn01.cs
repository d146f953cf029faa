/*
 * Paints a time span, such as an offset, as a sign box followed by an hours:minutes box. The
 * widths timeDiffMinusWidth and timeDiffWidth come from MyColumn01.FontHasChanged, so signs and
 * digits line up in every row.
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
	public class TimeSpanColumn01 : MyColumn01	{
		private System.ComponentModel.Container components = null;

		public TimeSpanColumn01(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		
		public TimeSpanColumn01() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		
		/// <summary> 
		/// Nicht mehr verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )	{
			if( disposing )	{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private void InitializeComponent()	{
			components = new System.ComponentModel.Container();
		}
		#endregion


		protected override void DoPaint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
			Object val = GetColumnValueAtRow(sResource, rowNum);
			string signStr;
			string hoursMinutesText;
			if (val == null || val == DBNull.Value) {
				signStr = NullText;
				hoursMinutesText = NullText;
			} else {
				IGridDataTimespan spanValue = (IGridDataTimespan)val;
				TimeSpan timeSpan = spanValue.Value;
				
				// The sign is split off and the absolute value formatted: -5:30 gives "-" with
				// hours 5 and minutes 30. Only the Hours and Minutes parts are used, so days and
				// seconds are dropped; a span of 25 hours shows 1 hour.
				TimeSpan absSpan = timeSpan;
				if (timeSpan.Ticks < 0) absSpan = -timeSpan;
				hoursMinutesText="";
				hoursMinutesText += Utils01.ToDoubleDigit(absSpan.Hours) + ":" + Utils01.ToDoubleDigit(absSpan.Minutes);
				// A zero span counts as positive and gets "+".
				if (timeSpan.Ticks < 0) signStr = "-";
				else			 	    signStr = "+";
			}


			Font font = DataGridTableStyle.DataGrid.Font;
			// Fill and text format follow DoPaint02, but the two pieces are drawn into separate
			// boxes instead of one.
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

			// The sign sits at x = 0 in a box timeDiffMinusWidth wide, with the digits right after
			// it. Both boxes are 0 wide until FontHasChanged has run for one of the
			// time-difference mapping names.
			if (showLineMarker) {
				grGraph.DrawString(signStr, font, foreBrush, new Rectangle(0,0, timeDiffMinusWidth, drawingRect.Height), format);
			} else {
				grGraph.DrawString(signStr, font, myForeBrush, new Rectangle(0,0, timeDiffMinusWidth, drawingRect.Height), format);
			}
			if (showLineMarker) {
				grGraph.DrawString(hoursMinutesText, font, foreBrush, new Rectangle(timeDiffMinusWidth,0, timeDiffWidth, drawingRect.Height), format);
			} else {
				grGraph.DrawString(hoursMinutesText, font, myForeBrush, new Rectangle(timeDiffMinusWidth,0, timeDiffWidth, drawingRect.Height), format);
			}
		}
	}
}
