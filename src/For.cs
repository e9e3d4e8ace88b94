using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>Executes the contained actions for a number of times specified by a numeric range.</summary>
	[Help("en", "Executes the contained actions for a number of times specified by a numeric range.")]
	[Help("es", "Ejecuta las acciones contenidas un número de veces especificado mediante un rango numérico.")]
	[AddComponentMenu("")]
	public sealed class For : Action, IActionContainer
	{
		#region Public Properties

		/// <summary>
		/// Never completes in the same call, since iterations may span frames.
		/// </summary>
		public override bool immediate
		{
			get { return false; }
		}

		#endregion

		#region Private Fields

		[SerializeField]
		private List<Action> _actions = new List<Action>();
		
		[SerializeField]
		private Variable _variable;
		
		[SerializeField]
		private int _startValueInt = 1;
		[SerializeField]
		private float _startValueFloat = 1.0f;
        [SerializeField]
        private Variable _startValueVar;
		
        [SerializeField]
        private int _endValueInt = 10;
        [SerializeField]
        private float _endValueFloat = 10.0f;
        [SerializeField]
        private Variable _endValueVar;

        [SerializeField]
        private int _incrementInt = 1;
        [SerializeField]
        private float _incrementFloat = 1.0f;
        [SerializeField]
        private Variable _incrementVar;

        private Sequence _sequence;
		private Program _program;
		private bool _finished;

		#endregion
        #region Public Methods

        /// <returns>Is the container sequential?</returns>
		public bool sequential
		{
			get { return true; }
		}
        
		#endregion
        #region Protected Methods

        protected override void OnLoad()
        {
			_program = ActionUtils.GetProgram(this);

            _sequence = new Sequence(_actions);
        }

		protected override void OnPrepare()
		{
			_sequence.Prepare();
		}

		public override bool finished
		{
			get { return _finished; }
		}

		protected override void OnSetup()
		{
			// Check that the variable exists and is not readonly:
			if (_variable == null || _variable.isReadOnly)
			{
				// A missing or read-only counter cannot be stepped, so the loop ends without
				// running.
				_finished = true;
				return;
			}

			// An indirect variable is resolved to the one it points to, and that one gets counted.
			Variable v = (_variable.isIndirect ? _variable.indirection : _variable);

			// Check that the variable is an int or a float:
			if (v == null || !v.IsNumeric())
			{
				_finished = true;
				return;
			}

			// Reset counts for nested actions:
			ActionUtils.ResetExecutionCounts(_actions);

			// Setup counter:
			ResetCounter();

			// Setup sequence:
			_sequence.FirstEnabledAction();
			// The loop runs no iterations if the body has no enabled actions or the start value
			// already lies past the end.
			_finished = (_sequence.finished ? true : !ShouldExecuteIteration());
		}

		private void ResetCounter()
		{
			if (_variable == null)
			{	return;
			}

			Variable v = (_variable.isIndirect ? _variable.indirection : _variable);

			if (v == null)
			{	return;
			}

			// Only integer and float counters get a start value.
			switch (v.dataType)
			{
				case DataType.Integer: v.intValue = _startValueVar.GetValue(_startValueInt); return;
				case DataType.Float: v.floatValue = _startValueVar.GetValue(_startValueFloat); return;
			}
		}

		private bool ShouldExecuteIteration()
		{
			if (_variable == null)
			{	return false;
			}

			Variable v = (_variable.isIndirect ? _variable.indirection : _variable);

			if (v == null)
			{	return false;
			}

			switch (v.dataType)
			{
				case DataType.Integer:
				{
					int inc = _incrementVar.GetValue(_incrementInt);

					// The sign of the increment sets the direction, and the end value is
					// inclusive; e.g. start 1, end 10, step 3 gives 1, 4, 7, 10.
					if (inc > 0)
					{	return (v.intValue <= _endValueVar.GetValue(_endValueInt));
					}
					else
					{	return (v.intValue >= _endValueVar.GetValue(_endValueInt));
					}
				}

				case DataType.Float:
				{
					float inc = _incrementVar.GetValue(_incrementFloat);

					// Float counters accumulate rounding error, so a step like 0.1 may miss an
					// exact end value.
					if (inc > 0)
					{	return (v.floatValue <= _endValueVar.GetValue(_endValueFloat));
					}
					else
					{	return (v.floatValue >= _endValueVar.GetValue(_endValueFloat));
					}
				}

				// Non-numeric counters stop the loop.
				default: return false;
			}
		}

		protected override void OnExecute()
		{
			if (_finished)
			{	return;
			}

			// Runs the body until a step reports it should yield; the loop may then resume next
			// frame.
			bool flag = false;
			while (!flag)
			{
				flag = _sequence.Step(false);

				// A breakpoint pauses the editor and hands control back.
				if (_sequence.breakpoint && !ProgramExecutor.executing)
				{
					EditorUtils.SelectGameObject(gameObject, false);
					EditorUtils.PauseEditor();
					break;
				}

                // Break() may have been called by a nested action during the step.
                if (_finished)
                {	break;
                }

                // While the game is paused, execution of a program that respects pause stops here.
                if (Game.paused && _program != null && !_program.ignorePause)
                {	break;
                }

                if (!flag) // Resting in the current action...
                {	continue;
                }

				// Check if loop has finished:
				if (_sequence.finished)
				{
					// Update iteration counter:
					UpdateCounter();

					// Check if next iteration should be executed:
					if (!ShouldExecuteIteration())
					{
						_finished = true;
						break;
					}

					_sequence.FirstEnabledAction();
					// Whether to start the next iteration in the next frame or continue in this
					// one depends on a global setting.
					flag = Execution.loopInNextFrame;
				}
			}
		}

		private void UpdateCounter()
		{
			if (_variable == null)
			{	return;
			}

			Variable v = (_variable.isIndirect ? _variable.indirection : _variable);

			if (v == null)
			{	return;
			}

			switch (v.dataType)
			{
				// Adds the increment to the counter; a zero increment never reaches the end and
				// keeps looping.
				case DataType.Integer: v.intValue += _incrementVar.GetValue(_incrementInt); return;
				case DataType.Float: v.floatValue += _incrementVar.GetValue(_incrementFloat); return;
			}
		}

        /// <summary>Breaks the execution of the loop.</summary>
        public void Break()
        {
			_finished = true;
		}
		
		/// <summary>Gets the currently executed action.</summary>
		public Action GetCurrentAction(bool recursive = false)
		{
			// Returns null once the loop has finished.
			Action a = (_sequence != null && !finished ? _sequence.currentAction : null);
			return ActionUtils.GetCurrentAction(a, recursive:recursive);
		}

		public IEnumerator<Block> GetEnumerator()
		{
			// Iterates a copy, so changes to the action list during enumeration don't affect it.
			List<Block> list = new List<Block>(_actions.ToArray());

			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
        #region IBlockContainer

		/// <summary>Checks whether the block is inside this container.</summary>
		public bool Contains(Block block)
		{
			if (block as Action != null)
			{	return _actions.Contains(block as Action);
			}
			
			return false;
		}

		/// <summary>Gets the actions of the specified section.</summary>
		public List<Action> GetActions(int sectionIndex = 0)
		{	return _actions;
		}
		
		/// <summary>Gets the number of actions on the specified section.</summary>
		public int GetActionCount(int sectionIndex = 0)
		{	return ActionUtils.GetActionCount(this);
		}

		/// <summary>Gets the number of action sections.</summary>
		public int GetActionSectionsCount()
		{	return 1;
		}

		/// <summary>Adds the given action to the specified section.</summary>
		public void AddAction(Action action, int sectionIndex = 0)
		{	ContainerUtils.AddAction(this, action, sectionIndex);
		}

		/// <summary>Inserts the given action to the specified section at the given index.</summary>
		public void InsertAction(Action action, int sectionIndex, int index)
		{	ContainerUtils.InsertAction(this, action, sectionIndex, index);
		}

		/// <summary>Inserts the given action to the first section at the given index.</summary>
		public void InsertAction(Action action, int index)
		{	ContainerUtils.InsertAction(this, action, index);
		}

		/// <summary>Inserts an action to the specified section of the given type and caption.</summary>
		public T AddAction<T>(string caption="", int sectionIndex=0) where T : Action
		{	return ContainerUtils.AddAction<T>(this, caption, sectionIndex);
		}

		/// <summary>Inserts an action of the specified type to the given section.</summary>
		public T AddAction<T>(int sectionIndex) where T : Action
		{	return ContainerUtils.AddAction<T>(this, sectionIndex);
		}
			
		#endregion
	}
}
