namespace GameFlow
{
	/// <summary>Axis of a Transform; the values match CapsuleCollider.direction.</summary>
	public enum Axis
	{
		X,
		Y,
		Z
	}
}
