namespace GameFlow
{
	/// <summary>Transform values to interpolate, as bit flags.</summary>
	[System.Flags]
	public enum Interpolation
	{
		Position = 1,
		Rotation = 2,
		Scale = 4
	}
}
