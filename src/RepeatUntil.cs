/*
 * Repeats the contained actions until the inherited conditions evaluate true. The conditions are
 * checked only after a whole pass, so a non-empty sequence runs at least once. Each finished pass
 * restarts the sequence at the first enabled action unless Evaluate reports the condition met.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Executes the contained actions repeately until the conditions are met.")]
    [Help("es", "Ejecuta las acciones contenidas repetidamente hasta cumplir unas condiciones.")]
    [AddComponentMenu("")]
    public sealed class RepeatUntil : Conditional
    {
        /// <summary>
        /// Serialized but not read here.
        /// </summary>
        [SerializeField]
        private bool _untilFoldout = true;

        private bool _finished;

        public override bool finished { get { return _finished; } }

        protected override void OnSetup()
        {
            _sequence.FirstEnabledAction();
            // An empty sequence finishes without running or testing the conditions.
            _finished = _sequence.finished;
        }

        protected override void OnExecute()
        {
            if (_finished) return;

            bool executionUpdated = false;
            while (!executionUpdated)
            {
                executionUpdated = _sequence.Step(false);

                if (_sequence.breakpoint && !ProgramExecutor.executing)
                {
                    EditorUtils.SelectGameObject(gameObject, false);
                    EditorUtils.PauseEditor();
                    break;
                }

                if (_finished) break;

                // _program comes from the base class; a game pause halts stepping unless that
                // program ignores pauses.
                if (Game.paused && _program != null && !_program.ignorePause) break;

                if (!executionUpdated) continue;

                if (_sequence.finished)
                {
                    if (!ShouldExecuteIteration())
                    {
                        _finished = true;
                        break;
                    }

                    _sequence.FirstEnabledAction();

                    // As in Repeat, Execution.loopInNextFrame decides whether the next pass starts
                    // in this call or the next frame.
                    executionUpdated = Execution.loopInNextFrame;
                }
            }
        }

        private bool ShouldExecuteIteration()
        {
            // Another pass runs only while Evaluate(true) is false.
            return !Evaluate(true);
        }

        public override void Break()
        {
            _finished = true;
        }
    }
}
