/*
 * Container action that runs its child actions as a Sequence, rewinding to the first enabled
 * action each time a pass ends, until a timer of the configured duration has expired or Break is
 * called. OnLoad builds the Sequence and timer, OnSetup resets counts, rewinds and restarts the
 * timer, and OnExecute steps the sequence. Outside play mode, or in an ephemeral program, the
 * action is finished at setup and its children never run.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

namespace GameFlow
{
    [Help("en", "Executes the contained actions during the specified duration.")]
    [Help("es", "Ejecuta las acciones contenidas durante el tiempo especificado.")]
    [AddComponentMenu("")]
    public sealed class During : Action, IActionContainer, IBreakable
    {
        [SerializeField] private List<Action> _actions = new List<Action>();
        [SerializeField] private float        _duration;
        [SerializeField] private Variable     _durationVar;
        
        /// <summary>
        /// Built with zero duration in OnLoad; each setup sets the duration from the Variable
        /// before restarting the timer.
        /// </summary>
        private InternalTimer   _timer;
        private Sequence        _sequence;

        /// <summary>
        /// True outside play mode or when the owning program is ephemeral, and decided once in
        /// OnLoad.
        /// </summary>
        private bool            _finishAfterSetup;
        
        private Program         _program;
        private bool            _finished;
        
        public float duration
        {
            get { return _durationVar.GetValue(_duration); }
        }
        
        public override bool immediate
        {
            get { return false; }
        }

        public bool sequential
        {
            get { return true; }
        }
        
        public float elapsedTime
        {
            get { return _timer != null ? _timer.elapsedTime : 0f; }
        }
        
        protected override void OnLoad()
        {
            _program    = this.GetProgram();
            _sequence   = new Sequence(_actions);
            _timer      = new InternalTimer(0f);

            _finishAfterSetup = !Application.isPlaying;
            
            if (!_finishAfterSetup)
            {
                var program = this.GetProgram();
                _finishAfterSetup |= program != null && program.ephemeral;
            }
        }

        protected override void OnPrepare()
        {
            _sequence.Prepare();
        }

        protected override void OnSetup()
        {
            _finished = _finishAfterSetup;

            if (!_finished)
            {
                // Execution counts are reset on every setup, so each new run starts its children's
                // counts over.
                _actions.ResetExecutionCounts();
                _sequence.FirstEnabledAction();

                _timer.duration = duration;
                _timer.Restart();                
            }            
        }

        protected override void OnExecute()
        {
            if (_finished) { return; }
            
            var executionCompleted = false;
            // Steps while Step returns false. A true result ends this call, after a finished pass
            // has been rewound or, once the timer has expired, has ended the action.
            while (!executionCompleted)
            {
                executionCompleted = _sequence.Step(false);

                // On a breakpoint, unless ProgramExecutor.executing is set, the object is
                // selected, the editor is paused and the loop is left.
                if (_sequence.breakpoint && !ProgramExecutor.executing)
                {
                    EditorUtils.SelectGameObject(gameObject, false);
                    EditorUtils.PauseEditor();
                    break;
                }

                // Break can set this during the step.
                if (_finished) { break; }
                
                // A paused game stops the loop unless the owning program ignores pause; with no
                // program the loop keeps going.
                if (Game.paused)
                {
                    if (_program != null && !_program.ignorePause) { break; }
                }
                
                if (!executionCompleted) { continue; }
                
                // Expiry is checked only when a pass ends, so a pass begun before expiry runs to
                // its end. With a 1 s duration and 0.6 s passes, the second pass starts at 0.6 s
                // and the action finishes at 1.2 s.
                if (_sequence.finished)
                {
                    if (!ShouldExecuteIteration())
                    {
                        _finished = true;
                        break;
                    }
                    
                    _sequence.FirstEnabledAction();
                }
            }
        }

        public override bool finished
        {
            get { return _finished; }
        }
        
        private bool ShouldExecuteIteration()
        {
            return !_timer.expired;
        }

        public void Break()
        {
            _finished = true;
        }

        /// <summary>
        /// Null before OnLoad or once finished; recursive is passed through to
        /// ActionUtils.GetCurrentAction.
        /// </summary>
        public Action GetCurrentAction(bool recursive = false)
        {
            var current = _sequence != null && !finished ? _sequence.currentAction : null;
            return ActionUtils.GetCurrentAction(current, recursive);
        }
        
        /// <summary>
        /// Delegation skips this action.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
        
        #region IEnumerable<IBlock> implementation
        
        public IEnumerator<Block> GetEnumerator()
        {
            // Copies the children, so the enumerator is unaffected by later edits to the list.
            var blocks = new List<Block>(_actions.ToArray());
            return blocks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
		
        public bool Contains(Block block)
        {
            if (block as Action != null)
            {
                return _actions.Contains(block as Action);
            }
            
            return false;
        }

        #endregion
        
        #region IActionContainer
        
        /// <summary>
        /// Returns the live list, not a copy. There is one section, and sectionIndex is ignored.
        /// </summary>
        public List<Action> GetActions(int sectionIndex = 0)
        {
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
            ContainerUtils.AddAction((IActionContainer)this, action, sectionIndex);
        }
        
        public void InsertAction(Action action, int sectionIndex, int index)
        {
            ContainerUtils.InsertAction((IActionContainer)this, action, sectionIndex, index);
        }

        public void InsertAction(Action action, int index)
        {
            ContainerUtils.InsertAction((IActionContainer)this, action, index);
        }
        
        public T AddAction<T>(string caption = "", int sectionIndex = 0) where T : Action
        {
            return ContainerUtils.AddAction<T>((IActionContainer)this, caption, sectionIndex);
        }
        
        public T AddAction<T>(int sectionIndex) where T : Action
        {
            return ContainerUtils.AddAction<T>((IActionContainer)this, sectionIndex);
        }
        
        #endregion
    }
}
