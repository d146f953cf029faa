using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX03 dar.
	/// </summary>
	internal class CFragmentX03 : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX03()
		{
			//das Element erstellen
			fr = new FragmentX03();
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
			// The fill uses alpha 3 and the outline 9, on Black regardless of ForeColor.
			// CFragmentX03A draws the same fragment with 4 and 13; the trailing comments list both
			// levels.
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			int helper = 3; // 3,4
			br = new SolidBrush(Color.FromArgb(helper, Color.Black)); // der "innere" Stoff
			helper = 9; // 9,13
			Color back = Color.FromArgb(helper, Color.Black);
			pen = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//X03
			FragmentX03Res fragmentX03Res = new FragmentX03Res();
			fragmentX03Res.br = br;
			fragmentX03Res.pen = pen;
			
			//Resourcenübergabe
			((FragmentX03)fr).SetRes(fragmentX03Res);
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
