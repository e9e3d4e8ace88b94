namespace GameFlow
{
	/// <summary>
	/// Marks a GameFlow component that the inspector does not show on its own (see GameObjectExt).
	/// </summary>
	public interface IHidden
	{
	}
}
