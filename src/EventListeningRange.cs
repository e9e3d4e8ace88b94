namespace GameFlow
{
	/// <summary>
	/// Where an event program takes its events from (see EventProgram.RegisterAsListener).
	/// </summary>
	public enum EventListeningRange
	{
		/// <summary>The listening target only.</summary>
		GameObject,
		/// <summary>The listening target and the rest of its hierarchy.</summary>
		GameObjectHierarchy,
		/// <summary>Every object of the scene.</summary>
		SceneHierarchy,
		/// <summary>The objects of the listening list.</summary>
		List,
	}
}
