/*
 * Loads and evaluates a container's condition list, skipping null entries in both.
 */
using Debug = UnityEngine.Debug;

namespace GameFlow
{
	public static class ConditionUtils
	{
		public static void LoadConditions(this IConditionContainer container)
		{
			if (container == null)
			{
				return;
			}

			var conditions = container.GetConditions();
			if (conditions == null)
			{
				return;
			}

			for (int i = 0; i < conditions.Count; i++)
			{
				if (conditions[i] != null)
					conditions[i].Load();
			}
		}

		/// <summary>
		/// Folds strictly left to right with no precedence, and each condition's connective joins
		/// the running result to the next non-null condition. For A(And), B(Or), C the result is (A
		/// &amp;&amp; B) || C, and the last connective is unused. When And meets false or Or meets
		/// true, the condition on the right is not evaluated. A null container, a null or empty
		/// list, or an all-null list gives defaultResult.
		/// </summary>
		public static bool EvaluateConditions(this IConditionContainer container, bool defaultResult = false)
		{
			if (container == null)
				return defaultResult;

			var conditions = container.GetConditions();
			if (conditions == null || conditions.Count == 0)
				return defaultResult;
			
			int index = 0;
			while (index < conditions.Count && conditions[index] == null)
				index++;
			if (index == conditions.Count)
				return defaultResult;
			var evaluation = conditions[index]._Evaluate();
			var connective = conditions[index].connective;
			
			index++;
			for (int i = index; i < conditions.Count; i++)
			{
				if (conditions[i] == null)
					continue;
				switch (connective)
				{
					case Connective.And:
						evaluation = evaluation && conditions[i]._Evaluate();
						break;
					case Connective.Or:
						evaluation = evaluation || conditions[i]._Evaluate();
						break;
				}
				connective = conditions[i].connective;
			}
			return evaluation;
		}
	}
}
