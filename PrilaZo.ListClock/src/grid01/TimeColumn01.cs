/*
 * Builds a clock's time as text, following each clock's 24-hour and seconds settings, and hands
 * the string to DoPaint02 to draw.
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
	public class TimeColumn01 : MyColumn01	{
		private System.ComponentModel.Container components = null;

		public TimeColumn01(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		
		public TimeColumn01() {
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
			if (disposing)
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
		private void InitializeComponent()	{
			components = new System.ComponentModel.Container();
		}
		#endregion


		protected override void DoPaint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
			string text = null;
			Object val = GetColumnValueAtRow(sResource, rowNum);
			if (val == null || val == DBNull.Value) {
				text = NullText;
			} else {
				IGridDataTime dateValue = (IGridDataTime)val;
				int hour = dateValue.Time.Hour;
				int min = dateValue.Time.Minute;
				int sec = dateValue.Time.Second;
				bool isAm = true;
				// In 12-hour mode, hours 12 to 23 lose 12 and switch to pm, and hour 0 becomes 12.
				// So 00:30 gives 12:30 am, 12:30 gives 12:30 pm, and 13:05 gives hour 1, pm.
				if (!dateValue.GridData.SingleClock.ScProp.Clock24) {
					if (hour > 11) {
						hour -= 12;
						isAm = false;
					}
					if (hour == 0) hour = 12;
				}
				// text starts as null, and string concatenation treats null as empty, so the hours
				// and minutes begin the string.
				text += Utils01.ToDoubleDigit(hour) + ":" + Utils01.ToDoubleDigit(min);
				if (dateValue.GridData.SingleClock.ScProp.ShowSecondsDigi) {
					text += ":" + Utils01.ToDoubleDigit(sec);
				}
				if (!dateValue.GridData.SingleClock.ScProp.Clock24) {
					text += " " + ((isAm) ? "am" : "pm");
				}
			}
			DoPaint02(grGraph, bounds, sResource, text, rowNum, backBrush, foreBrush, alignToRight, true);
		}
	}
}
