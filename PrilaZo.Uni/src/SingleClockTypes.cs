namespace PrilaZo.Uni
{
	/// <summary>
	/// main: a clock with its own control (graphic clock); text: a clock without a control (list rows).
	/// </summary>
	public enum SingleClockTypes
	{
		main,
		text
	}
}
