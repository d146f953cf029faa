namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Erzeugt den ClockFaceManager.
	/// </summary>
	public class ClockFaceManagerCreator
	{
		#region Constructor
		/// <summary>
		/// The constructor is private so the class is only used through Create.
		/// </summary>
		private ClockFaceManagerCreator()
		{
		}
		#endregion
		#region Methods
		/// <summary>Liefert einen neuen ClockFaceManager.</summary>
		public static IClockFaceManager Create()
		{
			// Each call returns a new manager; nothing is cached.
			return new ClockFaceManager();
		}
		#endregion
	}//public class ClockFaceManagerCreator
}
