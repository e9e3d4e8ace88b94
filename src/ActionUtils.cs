using System;
using System.Collections.Generic;

using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// This class provide essential functions for using Actions.
    /// </summary>
    public static class ActionUtils
    {
        /// <summary>
        /// Gets the program containing the specified action.
        /// </summary>
        /// <param name="action">The action to query.</param>
        /// <returns>The program if the action's root block is a program, otherwise <c>null</c>.</returns>
        public static Program GetProgram(this Action action)
        {
            if (action == null)
                return null;
                
            // Null when the root block is not a Program.
            return (action.rootBlock as Program);
        }

        /// <summary>
        /// Gets the state containing the specified action.
        /// </summary>
        /// <param name="action">The action to query.</param>
        /// <returns>The state if the action is assigned to a state, otherwise <c>null</c>.</returns>
        public static State GetState(this Action action)
        {
            if (action == null)
                return null;

            Block parent = action;
            // Starts from the action's container, so the action itself is never returned even if
            // it were a State; stops at the first non-Block container.
            while (parent != null && parent.container as Block != null)
            {
                parent = parent.container as Block;
                State state = parent as State;
                if (state != null)
                    return state;
            }
            return null;
        }

        /// <summary>
        /// Get the current action recursively, if the action is an <c>IActionContainer</c>.
        /// </summary>
        /// <param name="action">The action to query.</param>
        /// <param name="recursive">If you want to get the selected action of the selected action instead of immediately returning it.</param>
        /// <returns>The action to comply, if there is no action therefore the 'seed' action is returned, otherwise the found action.</returns>	
        public static Action GetCurrentAction(Action action, bool recursive)
        {
            // With recursive false the given action is returned as is, even if it is a container.
            if (!recursive)
                return action;
            
            IActionContainer ac = action as IActionContainer;
            // Descends through nested containers until the current action is not a container or a
            // container reports itself (a Group); the result may be null if a container has no
            // current action.
            while (ac != null && ac.GetCurrentAction(false) != action)
            {
                action = ac.GetCurrentAction(false);
                ac = action as IActionContainer;
            }
            return action;
        }

        /// <summary>
        /// Gets the total number of actions contained in a specified action container.
        /// </summary>
        /// <param name="actionContainer">The action container.</param>
        /// <returns>The total number of actions.</returns>	
        public static int GetActionCount(IActionContainer actionContainer)
        {
            int result = 0;
            // Every section is counted at this level, but nested containers add only their section
            // 0 via GetActionCount(0).
            int sections = actionContainer.GetActionSectionsCount();
            for (int i = 0; i < sections; ++i)
            {
                List<Action> actionList = actionContainer.GetActions(i);
                result += actionList.Count;
                foreach (Action action in actionList)
                {
                    if (action is IActionContainer)
                    {
                        result += (action as IActionContainer).GetActionCount(0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Resets the execution count of any action contained in the list.
        /// </summary>
        /// <param name="actionList">The action list.</param>
        public static void ResetExecutionCounts(this List<Action> actionList)
        {
            // A null list is accepted and does nothing; null entries are skipped.
            if (actionList == null) return;
            
            for (int i = 0; i < actionList.Count; ++i)
            {
                Action action = actionList[i];
                if (action != null)
                {
                    action.executionCount = 0;
                }
            }
        }
    }
}
