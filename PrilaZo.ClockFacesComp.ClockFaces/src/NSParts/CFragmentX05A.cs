using System.Drawing;
using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;
using PrilaZo.ClockFacesComp.ClockFaces.NSParts;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das Fragment boxX05 dar.
	/// </summary>
	internal class CFragmentX05A : CFragment
	{
		#region Fields
		//Ressourcen
		// 1. boxX03
		public Brush br01;
		public Pen pen01;
		// 2. boxX02
		public Brush br02;
		public Pen pen02;
		// 3. boxX04
		public Brush br03;
		public Pen pen03;
		
		/// <summary>
		/// CFragment draws children in list order X03, X02, X04, so the X04 layer ends up on top.
		/// </summary>
		Fragment fr01;
		Fragment fr02;
		Fragment fr03;
		#endregion
		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentX05A()
		{
			//das Element erstellen
			fr01 = new FragmentX03();
			fr02 = new FragmentX02();
			fr03 = new FragmentX04();
			fr01.ForeColor = foreColor;
			fr02.ForeColor = foreColor;
			fr03.ForeColor = foreColor;
			// This runs after all three fragments exist, because it casts each one and hands it
			// its own resource table. dispose is false since nothing exists to free yet.
			MakeResources(false);
			//der Liste des Fragmentes hinzufügen
			Add(fr01);
			Add(fr02);
			Add(fr03);
		}
		#region Overrides
		#region Ressourcenverwaltung
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected override void MakeResources(bool dispose)
		{
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen 01_boxX03
			int helperInt = 3; // 3,4
			// These are the same levels as the single fragments: 3/9 as CFragmentX03, 4/13 as
			// CFragmentX02 and 6/18 as CFragmentX04. CFragmentX05 uses fainter values for the last
			// two.
			br01 = new SolidBrush(Color.FromArgb(helperInt, Color.Black)); // der "innere" Stoff
			helperInt = 9; // 9,13
			Color back = Color.FromArgb(helperInt, Color.Black);
			pen01 = new Pen(back);// der Stoff im Innern der grünen Fläche
			//Resourcen anlegen 02_boxX02
			helperInt = 4; // 4, 7
			br02 = new SolidBrush(Color.FromArgb(helperInt, Color.Black)); // der "innere" Stoff
			helperInt = 13; // 13, 22
			// Color is a struct, so reassigning back leaves pen01 unchanged.
			back = Color.FromArgb(helperInt, Color.Black);
			pen02 = new Pen(back);// der Stoff im Innern der grünen Fläche
			//Resourcen anlegen 03_boxX04
			helperInt = 6; // 6, 9
			br03 = new SolidBrush(Color.FromArgb(helperInt, Color.Black)); // der "innere" Stoff
			helperInt = 18; // 18, 27
			back = Color.FromArgb(helperInt, Color.Black);
			pen03 = new Pen(back);// der Stoff im Innern der grünen Fläche

			//Tabelle anlegen
			//X05
			FragmentX03Res fragmentX03Res = new FragmentX03Res();
			FragmentX02Res fragmentX02Res = new FragmentX02Res();
			FragmentX04Res fragmentX04Res = new FragmentX04Res();
			fragmentX03Res.br = br01;
			fragmentX03Res.pen = pen01;
			fragmentX02Res.br = br02;
			fragmentX02Res.pen = pen02;
			fragmentX04Res.br = br03;
			fragmentX04Res.pen = pen03;
			
			//Resourcenübergabe
			((FragmentX03)fr01).SetRes(fragmentX03Res);
			((FragmentX02)fr02).SetRes(fragmentX02Res);
			((FragmentX04)fr03).SetRes(fragmentX04Res);
		}//protected MakeResources
		
		private void DisposeRes()
		{
			// Each layer owns its own brush and pen, so all six are freed. All of them are on
			// Black, so ForeColor does not alter them.
			br01.Dispose();
			pen01.Dispose();
			br02.Dispose();
			pen02.Dispose();
			br03.Dispose();
			pen03.Dispose();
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
