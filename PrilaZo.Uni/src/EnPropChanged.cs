namespace PrilaZo.Uni
{
	/// <summary>
	/// The property of a single clock that changed, passed with DelPropChanged.
	/// </summary>
	public enum EnPropChanged
	{
		none,
		clock24,
		showSecondsDigi,
		showSecondsAna,
		showDayOfWeek,
		date,
		visualData,
		ScRect,
		Markers
	}
}
