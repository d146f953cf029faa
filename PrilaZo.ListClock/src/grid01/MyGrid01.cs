/*
 * DataGrid subclass that passes font changes on to its column styles, moves the current cell along
 * with horizontal scrolling, and selects the whole row on a left click inside a cell.
 */
namespace PrilaZo.ListClock.grid01	{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class MyGrid01 : DataGrid {
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		public MyGrid01(){
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		
		/// <summary> 
		/// Nicht mehr verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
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

		public override Font Font {
			get {
				return base.Font;
			}
			// Every column style of the first table style must be a MyColumn01, since the loop
			// casts each one. The columns re-measure before the font is applied. When there is no
			// table style, the new font is not applied at all.
			set {
				if (TableStyles.Count != 0) {
					foreach (MyColumn01 cs in TableStyles[0].GridColumnStyles) {
						cs.FontHasChanged(value);
					}
					
					base.Font = value;
				}
			}
		}

		protected override void GridHScrolled(object sender, ScrollEventArgs se) {
			base.GridHScrolled(sender, se);
			// After a scroll, the current cell moves to the column right of the first visible one
			// and keeps its row.
			CurrentCell = new DataGridCell(CurrentCell.RowNumber, FirstVisibleColumn+1);
		}


		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			if (e.Button == MouseButtons.Left) {
				// select the item that was clicked on
				DataGrid.HitTestInfo info = HitTest(e.X, e.Y); 
				// Clicks on headers or empty space are ignored; only a cell click selects its row.
				if (info.Type != HitTestType.Cell) return;
				Select(info.Row);
			}
		}
	}
}
