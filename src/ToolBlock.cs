namespace GameFlow
{
	/// <summary>
	/// Base of the tool blocks (Force, Key, Pool, Ray): identified blocks that work on their
	/// GameObject, upgraded and reset like the other data blocks.
	/// </summary>
	public abstract class ToolBlock : DataBlock
	{
	}
}
