namespace PrilaZo.Interf02
{
	/// <summary>
	/// How often an alarm repeats. Saved as its number in every alarm, so the order must stay.
	/// SingleTime compares the whole date and time; HourLy minutes and seconds; Dayly hours, minutes
	/// and seconds; Weekly adds the day of the week; Monthly the day; Yearly the month and day.
	/// </summary>
	public enum TimerTimeTypes
	{
		SingleTime,
		HourLy,
		Dayly,
		Weekly,
		Monthly,
		Yearly
	}
}
