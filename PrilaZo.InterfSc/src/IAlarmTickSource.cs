using System;
using PrilaZo.Uni;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Gives the on/off beat that makes a ringing clock flash.
	/// </summary>
	public interface IAlarmTickSource
	{
		event DelTickAlarm evTickAlarm;
	}
}
