using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX03 dar.
	/// </summary>
	internal class CFragmentX03A : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX03A()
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
			// This is the denser of the two levels: 4 and 13 here against 3 and 9 in CFragmentX03.
			// Both are on Black and ignore ForeColor, so recolouring rebuilds the same values.
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			int helper = 4; // 3,4
			br = new SolidBrush(Color.FromArgb(helper, Color.Black)); // der "innere" Stoff
			helper = 13; // 9,13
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
