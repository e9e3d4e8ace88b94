namespace GameFlow
{
	/// <summary>
	/// Marks a block that the editor can inspect while it runs.
	/// </summary>
	public interface IInspectionable
	{
	}
}
