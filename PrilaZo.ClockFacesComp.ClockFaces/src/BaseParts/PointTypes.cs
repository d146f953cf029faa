using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.BaseParts
{
	#region ManuPainterTypes
	// die beiden Typen eines MiddlePoints
	enum PointTypes
	{
		/// <summary>
		/// The values follow declaration order: BasePoint 0, DrawnPoint 1.
		/// </summary>
		BasePoint, DrawnPoint
	} //enum
	#endregion	
}//namespace BaseParts
