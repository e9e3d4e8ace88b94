/*
 * Block container of ordered States; AddState can also create one from an id.
 */
using System.Collections.Generic;

namespace GameFlow
{
	public interface IStateContainer : IBlockContainer
	{
		List<State> GetStates();
		void AddState(State state);
		void InsertState(State state, int index);
		State AddState(string id = "");
	}
}
