namespace GameFlow
{
	/// <summary>
	/// Placeholder enum value for enum fields that have no type yet.
	/// </summary>
	public enum None
	{
		None
	}
}
