namespace GameFlow
{
	/// <summary>A direction relative to a Transform.</summary>
	public enum Direction
	{
		Forward,
		Backward,
		Up,
		Down,
		Right,
		Left
	}
}
