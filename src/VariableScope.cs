namespace GameFlow
{
	/// <summary>
	/// Where GetVariable looks for a variable by id.
	/// </summary>
	public enum VariableScope
	{
		All,
		GameObject,
		GameObjectHierarchy
	}
}
