using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;
using PrilaZo.ClockFacesComp.ClockFaces.NSParts;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX04 dar.
	/// </summary>
	internal class CFragmentX04A : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX04A()
		{
			//das Element erstellen
			fr = new FragmentX04();
			fr.ForeColor = foreColor;
			// This is the first build without disposing, since br and pen are still null.
			MakeResources(false);
			//der Liste des Fragmentes hinzufügen
			Add(fr);
		}
		#region Overrides
		#region Ressourcenverwaltung
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected override void MakeResources(bool dispose)
		{
			// This is the denser of the two levels: 9 and 27 here against 6 and 18 in
			// CFragmentX04. The outline keeps three times the fill alpha, and ForeColor is
			// ignored.
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			int helper = 9; // 6, 9
			br = new SolidBrush(Color.FromArgb(helper, Color.Black)); // der "innere" Stoff
			helper = 27; // 18, 27
			Color back = Color.FromArgb(helper, Color.Black);
			pen = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//X04
			FragmentX04Res fragmentX04Res = new FragmentX04Res();
			fragmentX04Res.br = br;
			fragmentX04Res.pen = pen;
			
			//Resourcenübergabe
			((FragmentX04)fr).SetRes(fragmentX04Res);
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
