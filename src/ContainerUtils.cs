/*
 * Extension methods that place blocks into their containers' lists. Each add or insert first
 * returns on a null argument and fetches the target list. It then points the block's container
 * field at the container. The block is added only if the list does not already hold it, and the
 * container is marked dirty only when the list changed. The generic and id variants first create
 * the block on the container's GameObject through BlockFactory, and AddBlock and InsertBlock pick
 * one of these by container and block kind.
 */
using UnityEngine;

namespace GameFlow
{
	public static class ContainerUtils
	{
		/// <summary>
		/// The container field is assigned even when the action is already listed, so re-adding it
		/// only rebinds it. sectionIndex selects which of the container's action lists is used.
		/// </summary>
		public static void AddAction(this IActionContainer container, Action action, int sectionIndex)
		{
			if (container == null)
				return;

			if (action == null)
				return;

			var actions = container.GetActions(sectionIndex);
			action.container = container as Block;

			if (!actions.Contains(action))
			{
				actions.Add(action);
				(container as Block).SetDirty(true);
			}
		}

		/// <summary>
		/// index goes straight to List.Insert, so it must lie between 0 and the list's count or an
		/// ArgumentOutOfRangeException is thrown. An action already in the list keeps its place.
		/// </summary>
		public static void InsertAction(this IActionContainer container, Action action, int sectionIndex, int index)
		{	
			if (container == null)
				return;

			if (action == null)
				return;

			var actions = container.GetActions(sectionIndex);
			action.container = container as Block;

			if (!actions.Contains(action))
			{
				actions.Insert(index, action);
				(container as Block).SetDirty(true);
			}
		}

		/// <summary>
		/// Always inserts into section 0.
		/// </summary>
		public static void InsertAction(this IActionContainer container, Action action, int index)
		{	
			InsertAction(container, action, 0, index);
		}

		/// <summary>
		/// Returns null when the container is not a Block or BlockFactory returns no block. The
		/// caption is applied only when IsEmptyOrNull reports false.
		/// </summary>
		public static T AddAction<T>(this IActionContainer container, string caption = "", int sectionIndex = 0) where T : Action
		{
			if (container as Block == null)
				return null;

			var action = BlockFactory.CreateBlock<T>((container as Block).gameObject);

			if (action == null)
				return null;

			if (!caption.IsEmptyOrNull())
				action.caption = caption;

			var actions = container.GetActions(sectionIndex);
			action.container = container as Block;

			if (!actions.Contains(action))
			{
				actions.Add(action);
				(container as Block).SetDirty(true);
			}

			return action;
		}

		public static T AddAction<T>(this IActionContainer container, int sectionIndex) where T : Action
		{
			return AddAction<T>(container, "", sectionIndex);
		}

		/// <summary>
		/// The condition and parameter helpers return unless the container is itself a Block, so
		/// SetDirty has a Block to act on.
		/// </summary>
		public static void AddCondition(this IConditionContainer container, Condition condition)
		{
			if (container as Block == null)
				return;

			if (condition == null)
				return;

			var conditions = container.GetConditions();
			condition.container = container as Block;

			if (!conditions.Contains(condition))
			{
				conditions.Add(condition);
				(container as Block).SetDirty(true);
			}
		}

		/// <summary>
		/// The same range rule as InsertAction applies: index must be from 0 up to the list's
		/// count.
		/// </summary>
		public static void InsertCondition(this IConditionContainer container, Condition condition, int index)
		{	
			if (container as Block == null)
				return;
			
			if (condition == null)
				return;
			
			var conditions = container.GetConditions();
			condition.container = container as Block;
			
			if (!conditions.Contains(condition))
			{
				conditions.Insert(index, condition);
				(container as Block).SetDirty(true);
			}
		}

		public static T AddCondition<T>(this IConditionContainer container, string caption = "") where T : Condition
		{
			if (container as Block == null)
				return null;
			
			var condition = BlockFactory.CreateBlock<T>((container as Block).gameObject);
			
			if (condition == null)
				return null;

			if (!caption.IsEmptyOrNull())
				condition.caption = caption;

			var conditions = container.GetConditions();
			condition.container = container as Block;

			if (!conditions.Contains(condition))
			{
				conditions.Add(condition);
				(container as Block).SetDirty(true);
			}

			return condition;
		}
		
		public static void InsertParameter(this IParameterContainer container, Parameter parameter, int index)
		{	
			if (container as Block == null)
				return;
			
			if (parameter == null)
				return;
			
			var parameters = container.GetParameters();
			parameter.container = container as Block;
			
			if (!parameters.Contains(parameter))
			{
				parameters.Insert(index, parameter);
				(container as Block).SetDirty(true);
			}
		}

		public static void AddParameter(this IParameterContainer container, Parameter parameter)
		{
			if (container as Block == null)
				return;
			
			if (parameter == null)
				return;

			var parameters = container.GetParameters();
			parameter.container = container as Block;

			if (!parameters.Contains(parameter))
			{
				parameters.Add(parameter);
				(container as Block).SetDirty(true);
			}
		}
		
		public static void AddState(this IStateContainer container, State state)
		{
			if (container == null)
				return;

			if (state == null)
				return;

			var states = container.GetStates();
			state.container = container as Block;
			
			if (!states.Contains(state))
			{
				states.Add(state);
				(container as Block).SetDirty(true);
			}
		}

		public static void InsertState(this IStateContainer container, State state, int index)
		{	
			if (container == null)
				return;
			
			if (state == null)
				return;
			
			var states = container.GetStates();
			state.container = container as Block;
			
			if (!states.Contains(state))
			{
				states.Insert(index, state);
				(container as Block).SetDirty(true);
			}
		}
		
		/// <summary>
		/// Creates a State on the container's GameObject and sets its id only when one is given.
		/// Returns null when the container is not a Block or creation fails.
		/// </summary>
		public static State AddState(this IStateContainer container, string id = "")
		{
			if (container as Block == null)
				return null;
			
			var state = BlockFactory.CreateBlock<State>((container as Block).gameObject);
			
			if (state == null)
				return null;
			
			if (!id.IsEmptyOrNull())
				state.id = id;

			var states = container.GetStates();
			state.container = container as Block;

			if (!states.Contains(state))
			{
				states.Add(state);
				(container as Block).SetDirty(true);
			}

			return state;
		}

		/// <summary>
		/// Container kinds are tried in a fixed order. A GFBehaviour takes any block through its
		/// own InsertBlock and ignores sectionIndex. Otherwise the first interface that matches the
		/// block's kind is used, checked in the order action, condition, parameter, state. For
		/// example, a Condition given to a Conditional fails the action branch because it is not an
		/// Action, so it goes to InsertCondition. A block that matches none is silently left out.
		/// </summary>
		public static void InsertBlock(this IBlockContainer container, Block block, int sectionIndex, int index)
		{
			var gameFlow = container as GFBehaviour;
			if (gameFlow != null)
			{
				gameFlow.InsertBlock(block, index);
				return;
			}

			var actionContainer = container as IActionContainer;
			if (actionContainer != null && block as Action != null)
			{
				InsertAction(actionContainer, block as Action, sectionIndex, index);
				return;
			}

			var conditionContainer = container as IConditionContainer;
			if (conditionContainer != null && block as Condition != null)
			{
				InsertCondition(conditionContainer, block as Condition, index);
				return;
			}

			var parameterContainer = container as IParameterContainer;
			if (parameterContainer != null && block as Parameter != null)
			{
				InsertParameter(parameterContainer, block as Parameter, index);
				return;
			}

			var stateContainer = container as IStateContainer;
			if (stateContainer != null && block as State != null)
			{
				InsertState(stateContainer, block as State, index);
				return;
			}
		}
		
		/// <summary>
		/// Same dispatch as InsertBlock but appends, and sectionIndex matters only for actions.
		/// </summary>
		public static void AddBlock(this IBlockContainer container, Block block, int sectionIndex = 0)
		{
			var gameFlow = container as GFBehaviour;
			if (gameFlow != null)
			{
				gameFlow.AddBlock(block);
				return;
			}

			var actionContainer = container as IActionContainer;
			if (actionContainer != null && block as Action != null)
			{
				AddAction(actionContainer, block as Action, sectionIndex);
				return;
			}

			var conditionContainer = container as IConditionContainer;
			if (conditionContainer != null && block as Condition != null)
			{
				AddCondition(conditionContainer, block as Condition);
				return;
			}

			var parameterContainer = container as IParameterContainer;
			if (parameterContainer != null && block as Parameter != null)
			{
				AddParameter(parameterContainer, block as Parameter);
				return;
			}

			var stateContainer = container as IStateContainer;
			if (stateContainer != null && block as State != null)
			{
				AddState(stateContainer, block as State);
				return;
			}
		}
	}
}
