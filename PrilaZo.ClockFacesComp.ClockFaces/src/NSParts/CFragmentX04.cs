using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;
using PrilaZo.ClockFacesComp.ClockFaces.NSParts;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX04 dar.
	/// </summary>
	internal class CFragmentX04 : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX04()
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
			// The fill uses alpha 6 and the outline 18, three times as much, on Black regardless
			// of ForeColor. CFragmentX04A draws the same fragment with 9 and 27.
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			int helper = 6; // 6, 9
			br = new SolidBrush(Color.FromArgb(helper, Color.Black)); // der "innere" Stoff
			helper = 18; // 18, 27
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
