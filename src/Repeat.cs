/*
 * Runs the contained actions a set number of times. OnSetup loads the count and consumes one
 * iteration before the first pass. Each time the sequence finishes, OnExecute consumes another;
 * when none remain it finishes, and otherwise it restarts the sequence at the first enabled
 * action.
 */
using UnityEngine;
namespace GameFlow
{
    [Help("en", "Executes the contained actions for the specified number of times.")]
    [Help("es", "Ejecuta las acciones contenidas el número de veces especificado.")]
    [AddComponentMenu("")]
    public sealed class Repeat : Conditional
    {
        [SerializeField]
        private int         _times = 2;

        [SerializeField]
        private Variable    _timesVar;

        private int         _remaining;
        private bool        _finished;

        public int times { get { return _timesVar.GetValue(_times); } }
        public override bool finished { get { return _finished; } }

        protected override void OnSetup()
        {
            _remaining = times;

            _sequence.FirstEnabledAction();
            // An empty sequence finishes at once; otherwise the first iteration is consumed here.
            _finished = _sequence.finished ? true : !ShouldExecuteIteration();
        }

        private bool ShouldExecuteIteration()
        {
            return Evaluate(false);
        }

        /// <summary>
        /// Counts down one iteration per call. For times = 2, setup leaves 1 (true), the first pass
        /// leaves 0 (true), and the second pass leaves −1 (false), giving two passes. Times 0 or
        /// less finishes at setup.
        /// </summary>
        public override bool Evaluate(bool defaultResult)
        {
            --_remaining;
            return _remaining >= 0;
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

                if (!executionUpdated) continue;

                if (_sequence.finished)
                {
                    if (!ShouldExecuteIteration())
                    {
                        _finished = true;
                        break;
                    }

                    _sequence.FirstEnabledAction();

                    // After a pass, whether the next pass starts in this call or the next frame
                    // depends on Execution.loopInNextFrame.
                    executionUpdated = Execution.loopInNextFrame;
                }
            }
        }

        /// <summary>
        /// Break ends the loop at the next check, without passing the break to a container.
        /// </summary>
        public override void Break()
        {
            _finished = true;
        }
    }
}
