using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	#region AnaClockFragments
	/// <summary>
	/// Abstraktion des kleinen Zeigers eines NS anaClocks.
	/// </summary>
	abstract class HourPointer : Pointer
	{  
		#region Constructor
		/// <summary>Standardkonstruktor</summary>
		public HourPointer()
		{
		}
		#endregion
	} //class HourPointer
	
	/// <summary>
	/// Abstraktion des mittleren Zeigers eines NS anaClocks.
	/// </summary>
	abstract class MinutePointer : Pointer
	{  
		#region Constructor
		/// <summary>Standardkonstruktor</summary>
		public MinutePointer()
		{
		}
		#endregion
	} //class MinutePointer

	/// <summary>
	/// Abstraktion des Sekundenzeigers eines NS anaClocks.
	/// </summary>
	abstract class SecondPointer : Pointer
	{
		#region Constructor
		/// <summary>Standardkonstruktor</summary>
		public SecondPointer()
		{
		}
		#endregion
		#region DoPaint
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{
			//Koordinaten speichern
			Matrix matrix = anaScaler.BaseScaleMatrix.Clone();
			// This follows the same scheme as the main hands. The clone keeps BaseScaleMatrix
			// untouched, and secondesScaled 0 gives -90° while 180 gives 0°. The reset afterwards
			// lets the next part start from identity.
			matrix.Rotate(secondesScaled/2 - 90); //drehen!
			g.Transform = matrix;
			this.DoPaint(g);
			matrix.Dispose();
			g.ResetTransform();
		}//internal DoPaint
		#endregion
	} //class SecondPointer
	#endregion
}
