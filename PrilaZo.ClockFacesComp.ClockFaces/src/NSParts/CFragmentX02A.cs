using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX02 dar für Stunden (verschiedene Stufen mit width).
	/// </summary>
	internal class CFragmentX02A : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX02A()
		{
			//das Element erstellen
			fr = new FragmentX02();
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
			// This is the denser of the two levels: 7 and 22 here against 4 and 13 in
			// CFragmentX02. Both are on Black and ignore ForeColor, so recolouring rebuilds the
			// same values.
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			int helper = 7; // 4, 7
			br = new SolidBrush(Color.FromArgb(helper, Color.Black)); // der "innere" Stoff
			helper = 22; // 13, 22
			Color back = Color.FromArgb(helper, Color.Black);
			pen = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//X02
			FragmentX02Res fragmentX02Res = new FragmentX02Res();
			fragmentX02Res.br = br;
			fragmentX02Res.pen = pen;
			
			//Resourcenübergabe
			((FragmentX02)fr).SetRes(fragmentX02Res);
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
