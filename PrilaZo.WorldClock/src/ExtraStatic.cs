namespace PrilaZo.WorldClock
{
	/// <summary>
	/// Summary description for ExtraStatic.
	/// </summary>
	class ExtraStatic
	{
		private ExtraStatic()
		{
		}
		/// <summary>
		/// Shared process wide flag, false until some caller sets it.
		/// </summary>
		public static bool firstCall = false;
	}
}
