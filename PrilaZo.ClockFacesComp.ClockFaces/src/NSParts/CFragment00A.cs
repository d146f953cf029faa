using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment 00 eines NS anaClocks dar.
	/// </summary>
	internal class CFragment00A : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragment00A()
		{
			//das Element erstellen
			fr = new Fragment00A();
			// foreColor still holds the Part default, Black, here. A later ForeColor set reaches
			// fr through CFragment.
			fr.ForeColor = foreColor;
			// This must run with dispose false because br and pen are still null, and DisposeRes
			// would throw.
			MakeResources(false);
			//der Liste des Fragmentes hinzufügen
			Add(fr);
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
			// Alpha 10 for the fill and 30 for the outline keep the RGB of foreColor. With Black
			// the fill is ARGB(10,0,0,0).
			Color back = Color.FromArgb(30, foreColor);
			pen = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//A
			Fragment00ARes fragment00ARes = new Fragment00ARes();
			fragment00ARes.br = br;
			fragment00ARes.pen = pen;
			
			//Resourcenübergabe
			((Fragment00A)fr).SetRes(fragment00ARes);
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
