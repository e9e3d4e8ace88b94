namespace GameFlow
{
	/// <summary>
	/// Marks a block kept only so that old data still loads.
	/// </summary>
	public interface IObsolete
	{
	}
}
