/*
 * Runs a flat list of child actions side by side. Each OnExecute call gives every enabled child
 * that still has work one execute step, so children advance together rather than one after
 * another. OnLoad loads each non-null child and caches the owning program. OnSetup resets
 * execution counts and sets up the enabled children. finished turns true only once no enabled
 * child would run again. The container interface exposes one section holding this same list, and
 * edits go through ContainerUtils.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace GameFlow
{
    [Help("en", "Executes all enabled actions in the group simultaneously.")]
    [Help("es", "Ejecuta todas las acciones activadas y contenidas en el grupo de manera simultánea.")]
    [AddComponentMenu("")]
    public sealed class Group : Action, IActionContainer
    {
        /// <summary>
        /// Cached in OnLoad and checked before each child in OnExecute to decide whether a game
        /// pause should stop the loop.
        /// </summary>
        private Program _program;

        [UnityEngine.SerializeField]
        private List<Action> _actions = new List<Action>();

        // Getters and Setters.
        //
        public override bool immediate { get { return false;  /* > */ } }
        /// <summary>
        /// Always false, in line with stepping every child in the same pass rather than in order.
        /// </summary>
        public bool sequential { get { return false;  /* > */ } }

        protected override void OnLoad()
        {
            _program = ActionUtils.GetProgram(this);

            for(int a = 0; a < _actions.Count; a++)
            {
                // Null slots are skipped. Loading ignores enabledInEditor, unlike setup and
                // execute, so disabled children are still loaded.
                if(_actions[a] != null)
                {
                    _actions[a].Load();
                }
            }
        }

        protected override void OnSetup()
        {
            // Counts are reset before setup so every immediate child gets its single run again in
            // this pass of the group.
            ActionUtils.ResetExecutionCounts(_actions);

            for(int a = 0; a < _actions.Count; a++)
            {
                Action action = _actions[a] as Action;
                if(action != null && action.enabledInEditor)
                {
                    action.Setup();
                }
            }
        }

        protected override void OnExecute()
        {
            for(int a = 0; a < _actions.Count; a++)
            {
                // Checked before each child, so a pause can leave later children unstepped in this
                // call. With no cached program the loop never stops for a pause.
                if(Game.paused && _program != null && !_program.ignorePause)
                {
                    break;
                }

                Action action = _actions[a] as Action;
                if(action != null && action.enabledInEditor)
                {
                    // A child runs when it is immediate and has not run yet, or when it is not
                    // finished. For example, an immediate child that already reports finished runs
                    // on the first call (count 0 to 1) and is skipped on later calls.
                    if((action.immediate && action.executionCount == 0) || !action.finished)
                    {
                        action._Execute();
                        // The count feeds the immediate test both here and in finished.
                        action.executionCount++;
                    }
                }
            }
        }

        public override bool finished
        {
            get
            {
                for(int a = 0; a < _actions.Count; a++)
                {
                    Action action = _actions[a] as Action;
                    if(action != null && action.enabledInEditor)
                    {
                        // This is the same test as in OnExecute, so finished is true exactly when
                        // another OnExecute would run no child. An empty or fully disabled list is
                        // finished at once.
                        if((action.immediate && action.executionCount == 0) || !action.finished)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public void Break()
        {
            // The group keeps no break state of its own. The request only reaches the enclosing
            // container, and nothing happens when that isn't an IActionContainer.
            IActionContainer container = this.container as IActionContainer;
            if(container != null)
            {
                container.Break();
            }
        }

        public Action GetCurrentAction(bool recursive = false)
        {
            // Returns the group itself rather than a child, since several children can be active
            // at once.
            return this;
        }

        public IEnumerator<Block> GetEnumerator()
        {
            // Enumerates a copy, so later edits to _actions don't disturb a running enumeration.
            List<Block> blocks = new List<Block>(_actions.ToArray());
            return blocks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Contains(Block block)
        {
            Action action = block as Action;
            if(action != null)
            {
                return _actions.Contains(action);
            }
            return false;
        }

        public List<Action> GetActions(int sectionIndex = 0)
        {
            // sectionIndex is ignored and the live list is returned, so callers that change it
            // change the group directly.
            return _actions;
        }

        public int GetActionCount(int sectionIndex = 0)
        {
            return ActionUtils.GetActionCount(this);
        }

        public int GetActionSectionsCount()
        {
            return 1;
        }

        public void AddAction(Action action, int sectionIndex = 0)
        {
            ContainerUtils.AddAction(this, action, sectionIndex);
        }

        public void InsertAction(Action action, int sectionIndex, int index)
        {
            ContainerUtils.InsertAction(this, action, sectionIndex, index);
        }

        public void InsertAction(Action action, int index)
        {
            ContainerUtils.InsertAction(this, action, index);
        }

        public T AddAction<T>(string caption = "", int sectionIndex = 0) where T : Action
        {
            return ContainerUtils.AddAction<T>(this, caption, sectionIndex);
        }

        public T AddAction<T>(int sectionIndex) where T : Action
        {
            return ContainerUtils.AddAction<T>(this, sectionIndex);
        }
    }
}
