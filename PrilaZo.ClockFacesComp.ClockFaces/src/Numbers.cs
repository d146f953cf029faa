using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	#region NumberTypes
	// die vier Typen einer Numbers
	enum NumberTypes
	{
		/// <summary>
		/// The values follow declaration order, Arab 0 to Mixed 3.
		/// </summary>
		Arab, Roem, Arty, Mixed
	} //enum
	#endregion	
	#region Numbers abstract
	/// <summary>
	/// Abstraktion der Zahlen eines NS anaClocks.
	/// </summary>
	public abstract class Numbers : Part
	{
		// saves whether the "1 - 60" numbers are painted
		protected bool showMinutePoints = false;
		public Numbers() { }
		public bool ShowMinutePoints
		{
			get { return showMinutePoints; }
			// This only stores the flag; no resources are rebuilt.
			set { showMinutePoints = value;}
		}
	} //class Numbers
	#endregion Numbers abstract
}
