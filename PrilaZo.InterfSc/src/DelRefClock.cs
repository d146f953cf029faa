using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Asks the clock manager for the reference clock; null when there is none.
	/// </summary>
	public delegate IScData DelRefClock();
}
