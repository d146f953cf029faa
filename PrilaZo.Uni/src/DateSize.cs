namespace PrilaZo.Uni
{
	/// <summary>
	/// Big: the date is shown; None: the date is hidden. Saved as its number.
	/// </summary>
	public enum DateSize
	{
		Big,
		None
	}
}
