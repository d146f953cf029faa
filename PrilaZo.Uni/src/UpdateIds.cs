namespace PrilaZo.Uni
{
	/// <summary>
	/// What changed in the clock data, passed with DelUpdateGui.
	/// </summary>
	public enum UpdateIds
	{
		DimensionChanged,
		FontChanged,
		ItemChanged
	}
}
