using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Holds actions in one or more sections (see ContainerUtils).
	/// </summary>
	public interface IActionContainer : IBlockContainer
	{
		/// <summary>True when only the current action runs at a time.</summary>
		bool sequential { get; }
		void Break();
		Action GetCurrentAction(bool recursive = false);
		List<Action> GetActions(int sectionIndex = 0);
		int GetActionCount(int sectionIndex = 0);
		int GetActionSectionsCount();
		void AddAction(Action action, int sectionIndex = 0);
		void InsertAction(Action action, int sectionIndex, int index);
		void InsertAction(Action action, int index);
		T AddAction<T>(string caption = "", int sectionIndex = 0) where T : Action;
		T AddAction<T>(int sectionIndex) where T : Action;
	}
}
