using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Abstraktion der Zeiger eines NS anaClocks.
	/// </summary>
	public abstract class Pointer : Part
	{
		#region Constructor
		internal Pointer() {}
		#endregion
		#region Overrides
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{
			// No rotation is added here. CMainPointers rotates g itself and calls
			// DoPaint(Graphics) directly.
			DoPaint(g);
		}
		#endregion
		#region Methods
		internal abstract void DoPaint(Graphics g);
		#endregion
	} //class Pointer

	#region UniPointer e.g. HexaPointer
	/// <summary>
	/// Abstraktion der Zeiger mit gleichen Koordinaten eines NS anaClocks e.g. HexaPointer.
	/// </summary>
	abstract class UniPointer : Pointer
	{
		#region Fields
		protected float length;
		#endregion
		#region Constructor
		public UniPointer(UniPointerTypes uniPointerType) 
		{
			// Any type other than hour gets the minute length. The lengths are in local drawing
			// units before the base scale matrix maps them: 40 for hour, 58 for minute.
			if (uniPointerType == UniPointerTypes.hour)
				length = 40;
			else
				length = 58;
		}
		#endregion
		
	}//class UniPointer
	// die zwei Typen einer UniPointer: UniPointerTypes, declared in AnaScaler.cs
	#endregion
}
