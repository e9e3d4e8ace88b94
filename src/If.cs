/*
 * Runs one of two action lists depending on a condition. At setup the condition is evaluated once,
 * and either the inherited then-sequence or an else-sequence built from _elseActions becomes
 * active. Each OnExecute keeps stepping that sequence until a step reports finished, a breakpoint
 * pauses the editor, the game is paused, the sequence ends, or Break has set the finished flag.
 * The else-list is exposed as section 1 beside the inherited section 0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Executes the contained actions conditionally.")]
    [Help("es", "Ejecuta condicionalmente las acciones contenidas.")]
    [AddComponentMenu("")]
    public sealed class If : Conditional
    {
        /// <summary>
        /// Built in OnLoad and rebuilt at each setup outside play mode, so edits to the else-list
        /// are picked up in the editor.
        /// </summary>
        private Sequence _elseSequence;
        private Sequence _activeSequence;
        private bool _finished;

        [UnityEngine.SerializeField]
        private List<Action> _elseActions = new List<Action>();

        [UnityEngine.SerializeField]
        private bool _elseVisible = false;

        // Getters and Setters.
        //
        public override bool finished { get { return _finished;  /* > */ } }
        public override bool immediate
        {
            get
            {
                // While a branch is running, immediacy follows the branch's current action. With
                // no active sequence, once finished, or with no current action, the If reports
                // immediate.
                Action activeAction = (_activeSequence != null && !finished) ? _activeSequence.currentAction : null;
                return (activeAction != null) ? activeAction.immediate : true;
            }
        }

        protected override void OnLoad()
        {
            _elseSequence = new Sequence(_elseActions);
        }

        protected override void OnPrepare()
        {
            _elseSequence.Prepare();
        }

        protected sealed override void OnSetup()
        {
            if(!Application.isPlaying)
            {
                _elseSequence = new Sequence(_elseActions);
            }

            ActionUtils.ResetExecutionCounts(_elseActions);
            // The branch is chosen once per setup, so later changes to the condition don't switch
            // branches mid-run.
            _activeSequence = Evaluate(false) ? _sequence : _elseSequence;
            _activeSequence.FirstEnabledAction();
            // Copied right after positioning, so a branch that is already finished makes the If
            // finished before any execute step.
            _finished = _activeSequence.finished;
        }

        protected override void OnExecute()
        {
            if(_finished)
            {
                return;
            }

            bool stepFinished = false;
            // Loops until a single Step reports that it finished; the checks below can end the
            // call earlier.
            while(!stepFinished)
            {
                stepFinished = _activeSequence.Step(false);

                // Breakpoints are honored only when ProgramExecutor is not executing. The
                // GameObject is selected, the editor paused and the loop left, so the rest waits
                // for a later call.
                if(_activeSequence.breakpoint && !ProgramExecutor.executing)
                {
                    EditorUtils.SelectGameObject(gameObject, false);
                    EditorUtils.PauseEditor();
                    break;
                }

                // _finished can become true during the step through Break, which sets it before
                // forwarding upward.
                if(_finished)
                {
                    break;
                }
                else if(Game.paused && _program != null && !_program.ignorePause)
                {
                    break;
                }
                else if(_activeSequence.finished)
                {
                    _finished = true;
                    break;
                }
            }
        }

        public override void Break()
        {
            // Set before forwarding, so the next OnExecute returns at once.
            _finished = true;
            IActionContainer container = this.container as IActionContainer;
            if(container != null)
            {
                container.Break();
            }
        }

        public override Action GetCurrentAction(bool recursive = false)
        {
            // Once finished there is no current action, so null is passed on; otherwise
            // ActionUtils resolves nested current actions when recursive is set.
            Action activeAction = (_activeSequence != null && !finished) ? _activeSequence.currentAction : null;
            return ActionUtils.GetCurrentAction(activeAction, recursive);
        }

        public override List<Action> GetActions(int sectionIndex = 0)
        {
            switch(sectionIndex)
            {
                // Section 0 is the then-list and 1 is the else-list; any other value gives null.
                case 0: return base.GetActions(0);
                case 1: return _elseActions;
                default: return null;
            }
        }

        public override int GetActionSectionsCount()
        {
            return 2;
        }

        public override IEnumerator<Block> GetEnumerator()
        {
            // Blocks come in this order: then-actions, then else-actions, then conditions, all
            // copied into a new list.
            List<Block> blocks = new List<Block>(GetActions(0).ToArray());
            blocks.AddRange(GetActions(1).ToArray());
            blocks.AddRange(GetConditions().ToArray());
            return blocks.GetEnumerator();
        }

        public override bool Contains(Block block)
        {
            bool contains = base.Contains(block);
            // Only actions fall back to the else-list; any other block is checked by the base
            // class alone.
            if(!contains && (block as Action) != null)
            {
                contains = _elseActions.Contains(block as Action);
            }
            return contains;
        }
    }
}
