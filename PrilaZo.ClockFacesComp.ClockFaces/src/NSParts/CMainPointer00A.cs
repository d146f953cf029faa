using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Zeiger 00_A
	/// </summary>
	internal class CMainPointer00A : CMainPointers
	{
		#region Fields
		//Ressourcen
		Pen forePen;
		Brush br;
		#endregion

		#region Constructors
		/// <summary>Standardkonstruktor</summary>
		public CMainPointer00A()
		{
			hourPointer = new UniPointer00A(UniPointerTypes.hour);
			hourPointer.ForeColor = foreColor;
			minutePointer = new UniPointer00A(UniPointerTypes.minute);
			minutePointer.ForeColor = foreColor;
			middlePoint = new MiddlePoint00A();
			middlePoint.ForeColor = foreColor;

			// All three parts must exist before this call, because it casts them to the 00A types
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
			UniPointer00ARes uniPointer00ARes = new UniPointer00ARes();
			// The hour and minute hands get the same pen through one shared table.
			uniPointer00ARes.forePen = forePen;
			MiddlePoint00ARes middlePoint00ARes = new MiddlePoint00ARes();
			middlePoint00ARes.br = br;

			//Resourcenuebergabe
			((UniPointer00A)hourPointer).SetRes(uniPointer00ARes);
			((UniPointer00A)minutePointer).SetRes(uniPointer00ARes);
			((MiddlePoint00A)middlePoint).SetRes(middlePoint00ARes);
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
	}//internal class CMainPointer00A
}
