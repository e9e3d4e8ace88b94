namespace GameFlow
{
	/// <summary>Mouse button, by the index that Input.GetMouseButton takes.</summary>
	public enum MouseButton
	{
		Left,
		Right,
		Middle
	}
}
