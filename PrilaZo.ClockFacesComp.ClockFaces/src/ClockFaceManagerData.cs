/*
 * Holds a serializable snapshot of a ClockFaceManager's part keys and minute-point flag; SetData
 * casts each key to PartSelectionKey, so only keys of that class can be restored.
 */
using System;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for ClockFaceMangerData.
	/// </summary>
	[Serializable()]
	public class ClockFaceManagerData
	{
		public IPartSelectionKey  currentFragmentKey;
		public IPartSelectionKey  currentNumbersKey;
		public IPartSelectionKey  currentMainPointersKey;
		public IPartSelectionKey  currentSecondPointerKey;
		public bool  showMinutes = false;

		public ClockFaceManagerData()
		{
		}
	}
}
