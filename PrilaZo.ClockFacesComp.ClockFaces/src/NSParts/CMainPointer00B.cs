using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Zeiger 00_B (der alte Zeiger)
	/// </summary>
	internal class CMainPointer00B : CMainPointers
	{
		#region Fields
		//Ressourcen
		Pen forePen;
		Brush br;
		Brush br01;
		Brush br02;
		#endregion

		#region Constructors
		/// <summary>Standardkonstruktor</summary>
		public CMainPointer00B()
		{
			hourPointer = new HourPointer00B();
			hourPointer.ForeColor = foreColor;
			minutePointer = new MinutePointer00B();
			minutePointer.ForeColor = foreColor;
			middlePoint = new MiddlePoint00B();
			middlePoint.ForeColor = foreColor;

			// This comes last because it casts the three parts to the 00B types and calls SetRes
			// on them. dispose is false because nothing exists yet.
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
			// Bevel joins cut off sharp corners where outline segments meet.
			forePen.LineJoin = LineJoin.Bevel;
			// An alpha of 60 out of 255 keeps the knob translucent in the foreColor hue.
			br = new SolidBrush(Color.FromArgb(60, foreColor)); // der Knauf im Innern des großen Zeigers
			br01 = new SolidBrush(foreColor); // der MiddlePoint in Vordergrundfarbe
			// This brush is fixed Red. A ForeColor change recreates it but never changes its
			// colour.
			br02 = new SolidBrush(Color.Red); // der rote MiddlePoint

			//Tabelle anlegen
			//H
			HourPointer00BRes hourPointer00BRes = new HourPointer00BRes();
			hourPointer00BRes.forePen = forePen;
			hourPointer00BRes.br = br;
			//M
			MinutePointer00BRes minutePointer00BRes = new MinutePointer00BRes();
			// The hour and minute hands share forePen; only the hour hand also gets the knob
			// brush.
			minutePointer00BRes.forePen = forePen;
			//middle
			MiddlePoint00BRes middlePoint00BRes = new MiddlePoint00BRes();
			middlePoint00BRes.br01 = br01;
			middlePoint00BRes.br02 = br02;

			//Resourcenuebergabe
			((HourPointer00B)hourPointer).SetRes(hourPointer00BRes);
			((MinutePointer00B)minutePointer).SetRes(minutePointer00BRes);
			((MiddlePoint00B)middlePoint).SetRes(middlePoint00BRes);
		}//protected MakeResources

		/// <summary>
		/// Resourcen entsorgen 
		/// </summary>
		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
			br01.Dispose();
			br02.Dispose();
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
	}//internal class CMainPointer00B
}
