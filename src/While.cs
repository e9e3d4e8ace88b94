/*
 * A conditional loop. OnSetup rewinds the inner sequence and checks the conditions once; OnExecute
 * steps the sequence, re-checking the conditions at the end of each pass. _finished is the exit
 * flag, set when the conditions fail or by Break.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Executes the contained actions repeately while the conditions are met.")]
	[Help("es", "Ejecuta repetidamente las acciones contenidas mientras las condiciones se cumplan.")]
	[AddComponentMenu("")]
	public sealed class While : Conditional
	{
		private bool _finished;

		public override bool finished
		{
			get { return _finished; }
		}

		/// <summary>
		/// Rewinds to the first enabled action; if none remains, the sequence is already finished
		/// and the loop ends without checking the conditions.
		/// </summary>
		protected override void OnSetup()
		{
			_sequence.FirstEnabledAction();

			if (_sequence.finished)
			{
				_finished = true;
			}
			else
			{
				_finished = !ShouldExecuteIteration();
			}
		}

		// evaluate conditions
		private bool ShouldExecuteIteration()
		{
			// Evaluate(false) checks the conditions without chained loops.
			return Evaluate (false); // here we don't take chained loops into account
		}

		protected override void OnExecute()
		{
			if (_finished)
				return;
			
			bool iterationFinished = false;
			while (!iterationFinished)
			{
				// Step returning true ends this call, unless the whole sequence has also finished
				// and another pass is started below.
				iterationFinished = _sequence.Step (false);

				// A breakpoint hit outside ProgramExecutor selects this object, pauses the editor
				// and stops stepping for this call.
				if (_sequence.breakpoint && !ProgramExecutor.executing)
				{
					EditorUtils.SelectGameObject(gameObject, false);
					EditorUtils.PauseEditor();
					break;
				}

				// Break can set _finished while the step above runs, so the loop exits right after
				// that step.
				if (_finished)
					break;

				// While the game is paused, stepping stops unless the owning program ignores
				// pause.
				if (Game.paused && _program != null && !_program.ignorePause)
					break;

				if (!iterationFinished)
					continue;
				
				// At the end of a full pass the conditions are checked again before rewinding for
				// the next pass.
				if (_sequence.finished)
				{
					if (!ShouldExecuteIteration())
					{
						_finished = true;
						break;
					}

					_sequence.FirstEnabledAction();

					// When Execution.loopInNextFrame is true, this call returns here and the next
					// pass starts on the next OnExecute; otherwise the next pass runs in this same
					// call.
					iterationFinished = Execution.loopInNextFrame;
				}
			}
		}

		public override void Break()
		{
			// Only sets the flag; a step already in progress completes before OnExecute sees it.
			_finished = true;
		}
	}
}
