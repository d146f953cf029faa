/*
 * Paints a location text cell much like TextColumn01, but reads IGridDataLocation and can flag an
 * alarm by painting the whole cell red.
 */
namespace PrilaZo.ListClock.grid01	{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PrilaZo.InterfSc;
	

	/// <summary>
	/// Zusammenfassung für Column01.
	/// </summary>
	public class LocationColumn : TextColumn01	{
		private System.ComponentModel.Container components = null;

		public LocationColumn(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		
		public LocationColumn() {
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
				if (components != null) 	{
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



		/// <summary>
		/// A null or DBNull value shows NullText, and any other value must be an IGridDataLocation.
		/// </summary>
		protected override void DoPaint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
			Object val = GetColumnValueAtRow(sResource, rowNum);
			string text;
			bool doFill = true;
			if (val == null || val == DBNull.Value) {
				text = NullText;
			} else {
				IGridDataLocation gridData = (IGridDataLocation)val;
				text = gridData.Text;
				// The red fill replaces the row background. doFill is cleared so that DoPaint02
				// does not paint over it, and the text is then drawn on top of the red.
				if (gridData.ShowAlarm) {
					grGraph.FillRectangle(Brushes.Red, new Rectangle(0,0, bounds.Width, bounds.Height));
					doFill = false;
				}

			}
			DoPaint02(grGraph, bounds, sResource, text, rowNum, backBrush, foreBrush, alignToRight, doFill);
		}
	}
}
