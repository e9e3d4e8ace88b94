/*
 * Block container of Conditions kept in order: appended, inserted at an index, or created by type.
 */
using System.Collections.Generic;

namespace GameFlow
{
	public interface IConditionContainer : IBlockContainer
	{
		List<Condition> GetConditions();
		void AddCondition(Condition condition);
		void InsertCondition(Condition condition, int index);
		T AddCondition<T>(string caption = "") where T : Condition;
	}
}
