using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Zeiger X01
	/// </summary>
	internal class CMainPointerX01 : CMainPointers
	{
		#region Fields
		//Ressourcen
		Pen forePen;
		Brush br;
		#endregion

		#region Constructors
		/// <summary>Standardkonstruktor</summary>
		public CMainPointerX01()
		{
			hourPointer = new UniPointerX01(UniPointerTypes.hour);
			hourPointer.ForeColor = foreColor;
			minutePointer = new UniPointerX01(UniPointerTypes.minute);
			minutePointer.ForeColor = foreColor;
			middlePoint = new MiddlePointX01();
			middlePoint.ForeColor = foreColor;

			// This must come after the three parts exist, because it casts them to the X01 types
			// and calls SetRes. dispose is false because forePen and br are still null.
			MakeResources(false);
		}
		#endregion

		#region Private functions
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected override void MakeResources(bool dispose)
		{
			if (dispose)
				DisposeRes();
			
			//Resourcen anlegen
			forePen = new Pen(foreColor, 1);
			br = new SolidBrush(foreColor);

			//Tabelle anlegen
			UniPointerX01Res uniPointerX01Res = new UniPointerX01Res();
			// The hour and minute hands get the same pen through one shared table.
			uniPointerX01Res.forePen = forePen;
			MiddlePointX01Res middlePointX01Res = new MiddlePointX01Res();
			middlePointX01Res.br = br;

			//Resourcenuebergabe
			((UniPointerX01)hourPointer).SetRes(uniPointerX01Res);
			((UniPointerX01)minutePointer).SetRes(uniPointerX01Res);
			((MiddlePointX01)middlePoint).SetRes(middlePointX01Res);
		}//protected MakeResources

		/// <summary>
		/// Resourcen entsorgen 
		/// </summary>
		private void DisposeRes()
		{
			// Freeing the pen also invalidates it in both hands. When called from
			// MakeResources(true), new ones are handed over straight after.
			forePen.Dispose();
			br.Dispose();
		}//private DisposeRes
		
		#endregion

		#region Overrides
		/// <summary>
		/// Dispose neu implementieren
		/// </summary>
		internal override void Dispose()
		{
			base.Dispose();
			
			//Resourcen entsorgen.
			DisposeRes();
		}//internal Dispose
		#endregion
	}
}
