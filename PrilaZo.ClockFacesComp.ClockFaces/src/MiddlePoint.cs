using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	#region MiddlePoint abstract
	/// <summary>
	/// Abstraktion eines Mittelpunktes eines NS anaClocks.
	/// </summary>
	public abstract class MiddlePoint : Part
	{
		#region Constructors
		internal MiddlePoint() {}
		#endregion
		#region Overrides
		#region DoPaint
		/// <summary>
		/// 
		/// </summary>
		/// <param name="g">Grafikobjekt</param>
		/// <param name="anaScaler">Skalierungen</param>
		/// <param name="hoursScaled">aktuelle Stundeneinteilung für die Formel der hourscaled</param>
		/// <param name="minutesScaled">aktuelle Minuteneinteilung für die Formel der minutescaled</param>
		/// <param name="secondesScaled">aktuelle Sekundeneinteilung für die Formel der secondesscaled</param>
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{
			// The times and the scaler are ignored. A middle point is never rotated and draws
			// under whatever transform g already holds; CMainPointers sets that to the base scale
			// first.
			DoPaint(g);
		}
		#endregion
		#endregion
		#region Methods
		internal abstract void DoPaint(Graphics g);
		#endregion
	} //class MiddlePoint
	#endregion MiddlePoint abstract
}
