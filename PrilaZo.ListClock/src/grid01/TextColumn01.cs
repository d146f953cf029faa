/*
 * Paints a cell whose value implements IGridDataString by drawing its Text through
 * MyColumn01.DoPaint02. LocationColumn derives from this class.
 */
namespace PrilaZo.ListClock.grid01	{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PrilaZo.InterfSc;
	

	/// <summary>
	/// Zusammenfassung für Column01.
	/// </summary>
	public class TextColumn01 : MyColumn01	{
		private System.ComponentModel.Container components = null;

		public TextColumn01(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		
		public TextColumn01() {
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
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion



		/// <summary>
		/// A null or DBNull value shows NullText, and any other value must be an IGridDataString or
		/// the cast throws. The background is always filled before the text is drawn.
		/// </summary>
		protected override void DoPaint(Graphics grGraph, Rectangle bounds, CurrencyManager sResource, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
			Object val = GetColumnValueAtRow(sResource, rowNum);
			string text;
			if (val == null || val == DBNull.Value) {
				text = NullText;
			} else {
				IGridDataString gridData = (IGridDataString)val;
				text = gridData.Text;
			}
			DoPaint02(grGraph, bounds, sResource, text, rowNum, backBrush, foreBrush, alignToRight, true);
		}
	}
}
