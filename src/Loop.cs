/*
 * Runs its child actions as one sequence over and over, restarting at the first enabled action
 * each time the sequence ends, until Break sets the finished flag. Each OnExecute steps the
 * sequence until a step reports that it executed. It stops early for an editor breakpoint, a
 * Break, or a game pause that the owning program doesn't ignore. The other members expose the
 * single action list for editing and block enumeration through ContainerUtils and ActionUtils.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Executes the contained actions repeately until a Break action.")]
	[Help("es", "Ejecuta las acciones contenidas repetidamente hasta una accion Break.")]
	public sealed class Loop : Action,
		IActionContainer,
		IBlockContainer
	{
		public override bool immediate => false;
		public bool sequential => true;
		public override bool finished => _finished;

        private Sequence _sequence;
        private Program _program;

        [SerializeField]
		private List<Action> _actions = new List<Action>();

		/// <summary>
		/// Starts true, so a loop that was never set up reports itself finished; OnSetup takes the
		/// value from the sequence, and Break sets it again.
		/// </summary>
		private bool _finished = true;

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
			// Outside play mode the sequence is rebuilt on each setup so that it reflects edits to
			// _actions.
			if (!Application.isPlaying)
			{
				_sequence = new Sequence(_actions);
			}
			
			ActionUtils.ResetExecutionCounts(_actions);
			
			_sequence.FirstEnabledAction();
			_finished = _sequence.finished;
		}

		protected override void OnExecute()
		{
			if (_finished)
			{
				return;
			}

			var executed = false;

			while (!executed)
			{
				// A step that reports no execution just goes round again, so one OnExecute call
				// may pass through several steps before one executes.
				executed = _sequence.Step(false);

				// When a breakpoint is hit and no program executor is running, the editor selects
				// this object and pauses, and the call ends.
				if (_sequence.breakpoint && !ProgramExecutor.executing)
				{
					EditorUtils.SelectGameObject(gameObject);
					EditorUtils.PauseEditor();
					break;
				}

				if (_finished)
				{
					break;
				}
					
				if (Game.paused && _program != null && !_program.ignorePause)
				{
					break;
				}

				if (!executed)
				{
                    continue;
                }

				// After a step that ends the sequence, it rewinds to the first enabled action so
				// the next call starts a new pass.
				if (_sequence.finished)
				{
					_sequence.FirstEnabledAction();
                }

			}
		}

		public void Break()
		{
			_finished = true;
		}
		
		public Action GetCurrentAction(bool recursive = false)
		{
			// Null while the loop is finished or before the sequence exists.
			var current = _sequence != null && !finished ? _sequence.currentAction : null;
			return ActionUtils.GetCurrentAction(current, recursive);
		}

		public IEnumerator<Block> GetEnumerator()
		{
			// Enumerates a copy, so changes to _actions during enumeration don't disturb it.
			var blocks = new List<Block>(_actions.ToArray());
			return blocks.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool Contains(Block block)
		{
			// Only Action blocks can be members; any other block gives false.
			if (block as Action != null)
			{
				return _actions.Contains(block as Action);
			}
			return false;
		}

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
