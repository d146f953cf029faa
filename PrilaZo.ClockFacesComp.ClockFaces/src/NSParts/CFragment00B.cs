using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;
using PrilaZo.ClockFacesComp.ClockFaces.NSParts;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment 00 eines NS anaClocks dar.
	/// </summary>
	internal class CFragment00B : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr01;
		Fragment fr02;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragment00B()
		{
			//das Element erstellen
			fr01 = new Fragment00A();
			fr01.ForeColor = foreColor;
			fr02 = new Fragment00B();
			fr02.ForeColor = foreColor;
			// This runs after both fragments exist, because it casts them and calls SetRes on
			// each. It runs with dispose false since nothing exists to free yet.
			MakeResources(false);
			//der Liste des Fragmentes hinzufügen
			Add(fr01);
			Add(fr02);
		}
		#region Overrides
		#region Ressourcenverwaltung
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected override void MakeResources(bool dispose)
		{
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			br = new SolidBrush(Color.FromArgb(10, foreColor)); // der "innere" Stoff
			// The fill uses alpha 10 and the outline alpha 30 over the RGB of foreColor, as in
			// CFragment00A.
			Color back = Color.FromArgb(30, foreColor);
			pen = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//A
			Fragment00ARes fragment00ARes = new Fragment00ARes();
			fragment00ARes.br = br;
			fragment00ARes.pen = pen;
			//B
			Fragment00BRes fragment00BRes = new Fragment00BRes();
			// Fragment00B gets only the brush. It is the same brush object as Fragment00A's, so
			// DisposeRes frees it once for both.
			fragment00BRes.br = br;
			
			//Resourcenübergabe
			((Fragment00A)fr01).SetRes(fragment00ARes);
			((Fragment00B)fr02).SetRes(fragment00BRes);
		}//protected MakeResources
		
		private void DisposeRes()
		{
			br.Dispose();
			pen.Dispose();
		}
		#endregion
		#region Dispose
		internal override void Dispose()
		{
			base.Dispose();
			DisposeRes();
		}//internal Dispose
		#endregion
		#endregion
	}
}
