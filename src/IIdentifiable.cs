namespace GameFlow
{
	/// <summary>
	/// A block found by its id (see Blocks.Find).
	/// </summary>
	public interface IIdentifiable
	{
		string id { get; }
		string GetIdForControls();
		string GetIdForSelectors();
		string GetTypeForSelectors();
		bool AcceptsRename();
	}
}
