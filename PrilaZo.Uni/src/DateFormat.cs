namespace PrilaZo.Uni
{
	/// <summary>
	/// International: "MM / dd / yy", Slash: "dd / MM / yy", Point: "dd.MM yy".
	/// Saved as its number, so the order must stay.
	/// </summary>
	public enum DateFormat
	{
		International,
		Slash,
		Point
	}
}
