using System;
using System.Drawing;

using PrilaZo.ClockFacesComp.ClockFaces;
using PrilaZo.ClockFacesComp.ClockFaces.BaseParts;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Abstraktion eines (einfachen) Fragments eines NS anaClocks.
	/// Die Baseklasse für alle davon abgeleiteten Fragmente.
	/// 
	/// </summary>
	public abstract class Fragment : ClockFaces.Part
	{
		#region Constructor
		/// <summary>Standardkonstruktor</summary>
		public Fragment()
		{
		}
		#endregion
		#region Methods
		/// <summary>
		/// 
		/// </summary>
		/// <param name="g">Grafikkontext</param>
		/// <remarks>GUI Zeichnenfunktion</remarks>
		internal abstract void DoPaint(Graphics g);
		#endregion
		#region Overrides
		/// <summary>
		/// Für Fragmente nicht vorgesehen; gezeichnet wird über DoPaint(Graphics).
		/// </summary>
		/// <param name="g">Grafikobjekt</param>
		/// <param name="anaScaler">Skalierungen</param>
		/// <param name="hoursScaled">aktuelle Stundeneinteilung für die Formel der hour</param>
		/// <param name="minutesScaled">aktuelle Minuteneinteilung für die Formel der minute</param>
		/// <param name="secondesScaled">aktuelle Sekundeneinteilung für die Formel der secondes</param>
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{
			// A fragment has no rotation or time input. CFragment sets the base transform and
			// calls DoPaint(Graphics), so this overload only throws, and a Fragment must never be
			// painted through the Part signature.
			throw new System.ApplicationException("ClockFaceManager.Fragment.DoPaint not implemented");
		}
		#endregion
	}
}
