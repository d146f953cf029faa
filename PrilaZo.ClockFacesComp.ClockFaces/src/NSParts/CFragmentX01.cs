using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX dar.
	/// </summary>
	internal class CFragmentX01 : CFragment
	{
		#region Fields
		//Ressourcen
		public Brush br;
		public Pen pen;
		Fragment fr;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX01()
		{
			//das Element erstellen
			fr = new FragmentX01();
			fr.ForeColor = foreColor;
			// This uses dispose false on the first build because the pen and brush do not exist
			// yet.
			MakeResources(false);
			//der Liste des Fragmentes hinzufügen
			Add(fr);
		}
		#region Overrides
		#region Ressourcenverwaltung
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected override void MakeResources(bool dispose)
		{
			// Colours are fixed Black with alpha 3 for the fill and 9 for the outline. foreColor
			// is not used, so a ForeColor change only rebuilds identical resources.
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			br = new SolidBrush(Color.FromArgb(3, Color.Black)); // der "innere" Stoff
			Color back = Color.FromArgb(9, Color.Black);
			pen = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//X01
			FragmentX01Res fragmentX01Res = new FragmentX01Res();
			fragmentX01Res.br = br;
			fragmentX01Res.pen = pen;
			
			//Resourcenübergabe
			((FragmentX01)fr).SetRes(fragmentX01Res);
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
	}//	internal class CFragmentX01 : CFragment
}
