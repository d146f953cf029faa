using System.Drawing.Drawing2D;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	/// <summary>
	/// Stellt das leere Fragment boxXnon dar.
	/// Ist deshalb nötig, weil der Clock1 (ClockFaceDefault.PaintClock) aus Performance-
	/// gründen ein Background mit Fragmenten benötigt.
	/// </summary>
	internal class CFragmentXNon : CFragment
	{		
		/// <summary>Standardkonstruktor</summary>
		public CFragmentXNon()
		{
			//da gibt es kein Element wie etwa fr01 oder fr, da <nichts> verlangt ist
			MakeResources(false);
			//und auch keiner Liste des Fragmentes hinzufügen
		}
		#region Overrides
		#region Ressourcenverwaltung
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected override void MakeResources(bool dispose)
		{
			// This fragment holds no children and no resources. DoPaint draws nothing, ForeColor
			// only stores the colour, and Dispose has nothing to free.
			if (dispose)
				DisposeRes();
		}//protected MakeResources
		
		private void DisposeRes()
		{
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
