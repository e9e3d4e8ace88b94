/*
 * Runs a list of child actions as one sequence, but only while a chosen State is the current state
 * of the StateMachine that contains it. OnLoad caches the owning program and builds the Sequence,
 * OnPrepare prepares it, and OnSetup resets execution counts and moves to the first enabled
 * action. Each OnExecute call then steps the sequence until a step reports progress. It stops
 * early for a breakpoint, a pause, a Break call or the end of the sequence. Once the state stops
 * being current, the action marks itself finished and does not resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Executes the contained actions if the current State is the current in the StateMachine it belongs to.")]
    [Help("es", "Ejecuta las acciones contenidas si el estado State es el actual en la máquina de estados (StateMachine) a la que pertenece.")]
    [AddComponentMenu("")]
    public sealed class OnState : Action,
                                IActionContainer,
                                IBlockContainer,
                                IEnumerable<Block>
    {
        [SerializeField]
        private State             _state;

        [SerializeField]
        private Variable          _stateVar;

        [SerializeField]
        private List<Action>      _actions = new List<Action>();

        /// <summary>
        /// Built from _actions in OnLoad and rebuilt in OnSetup outside play mode; every other
        /// method assumes it exists.
        /// </summary>
        private Sequence          _sequence;
        private bool              _finished;
        /// <summary>
        /// Owning program, used only to see whether it ignores a game pause.
        /// </summary>
        private Program           _program;

        /// <summary>
        /// The variable, when bound, supplies the state; otherwise the serialized _state is used. A
        /// value that is not a State yields null.
        /// </summary>
        public State state { get { return _stateVar.GetValue(_state) as State; } }

        public override bool      finished { get { return _finished; } }
        public override bool      immediate { get { return false; } }
        public bool               sequential { get { return true; } }

        protected override void OnLoad()
        {
            _program = ActionUtils.GetProgram(this);

            _sequence = new Sequence(_actions);
        }

        protected override void OnPrepare()
        {
            _sequence.Prepare();
        }

        protected override void OnSetup()
        {
            // Outside play mode the sequence is rebuilt from the current action list at every
            // setup. During play the one built in OnLoad is reused.
            if (!Application.isPlaying)
            {
                _sequence = new Sequence(_actions);
            }

            // Child execution counts are reset so that each activation starts counting afresh.
            ActionUtils.ResetExecutionCounts(_actions);

            _sequence.FirstEnabledAction();
            // An empty list, or one with no enabled action, finishes at setup without running
            // anything.
            _finished = _sequence.finished;
        }

        /// <summary>
        /// True only when the state resolves, its container is a StateMachine, and that machine's
        /// current state is this very State.
        /// </summary>
        private bool ShouldExecute()
        {
            State st = state;
            if (st == null) return false;
            StateMachine machine = st.container as StateMachine;
            if (machine == null) return false;
            return machine.currentState == st;
        }

        protected override void OnExecute()
        {
            // Once finished, the state is not checked again; a state change makes the action
            // finish rather than wait for the state to return.
            _finished = _finished || !ShouldExecute();
            if (_finished) return;

            bool executionUpdated = false;
            // Steps until one step reports that execution advanced; steps that report no advance
            // are repeated in the same call.
            while (!executionUpdated)
            {
                executionUpdated = _sequence.Step(false);

                // On a breakpoint, outside a ProgramExecutor run, the object is selected and the
                // editor paused; the loop exits and resumes on the next call.
                if (_sequence.breakpoint && !ProgramExecutor.executing)
                {
                    EditorUtils.SelectGameObject(gameObject, false);
                    EditorUtils.PauseEditor();
                    break;
                }

                // Break may have set _finished during a child's step.
                if (_finished) break;

                // A game pause halts stepping unless the program is set to ignore pauses.
                if (Game.paused && _program != null && !_program.ignorePause) break;

                if (!executionUpdated) continue;

                if (_sequence.finished)
                {
                    _finished = true;
                    break;
                }

                // The state is checked again after every step that advanced, so a child that
                // changes state ends this action at once.
                if (!ShouldExecute())
                {
                    _finished = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Breaking marks this action finished and passes the break up to the enclosing container,
        /// if that container holds actions.
        /// </summary>
        public void Break()
        {
            _finished = true;

            IActionContainer container = this.container as IActionContainer;
            if (container != null) container.Break();
        }

        public Action GetCurrentAction(bool recursive = false)
        {
            // No current action is reported once finished or before the sequence exists.
            Action current = _sequence != null && !finished ? _sequence.currentAction : null;
            return ActionUtils.GetCurrentAction(current, recursive);
        }

        public IEnumerator<Block> GetEnumerator()
        {
            // Iterates over a copy, so the action list may be changed while enumerating.
            List<Block> blocks = new List<Block>(_actions.ToArray());
            return blocks.GetEnumerator();
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public bool Contains(Block block)
        {
            // Only Action blocks can be members; any other block returns false.
            return (block as Action) != null ? _actions.Contains(block as Action) : false;
        }

        public List<Action> GetActions(int sectionIndex = 0)
        {
            return _actions;
        }

        public int GetActionCount(int sectionIndex = 0)
        {
            return ActionUtils.GetActionCount(this);
        }

        /// <summary>
        /// OnState has one section, so the sectionIndex arguments above are never used to select
        /// between lists.
        /// </summary>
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
