namespace PrilaZo.Uni
{
	/// <summary>
	/// The clock model. Saved as its number (0, 1, 2), so the order must stay.
	/// Digital has no dial.
	/// </summary>
	public enum ClockType
	{
		Analog,
		Digital,
		AnalogDigital
	}
}
