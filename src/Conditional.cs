/*
 * Action that holds its own condition and action lists and runs the actions through a Sequence.
 * Loading finds the owning program, wraps the actions in a new Sequence, and loads each condition
 * before the inherited load step. Preparing prepares that sequence, and setup resets the actions'
 * execution counts. Evaluate combines the conditions through ConditionUtils, and the add and
 * insert members forward to ContainerUtils.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GameFlow
{
	public abstract class Conditional : Action, IConditionContainer, IActionContainer, IBlockContainer, IEnumerable<Block>
	{
		[SerializeField] private List<Condition> _conditions = new List<Condition>();
		[SerializeField] private List<Action> _actions = new List<Action>();
		internal Sequence _sequence;
		internal Program _program;

		protected Conditional() {}

		public override bool immediate { get { return false; } }
		
		public bool sequential { get { return true; } }

		internal override void _OnLoad()
		{
			_program = this.GetProgram();
			_sequence = new Sequence(_actions);
			this.LoadConditions();
			base._OnLoad();
		}
		
		internal override void _OnPrepare()
		{
			_sequence.Prepare();
			// The subclass hook runs after the sequence is prepared.
			OnPrepare();
		}

		internal override void _OnSetup()
		{
			// Outside play mode, the sequence is rebuilt from the current action list on every
			// setup.
			if (!Application.isPlaying)
			{
				_sequence = new Sequence(_actions);
			}
			_actions.ResetExecutionCounts();
			OnSetup();
		}

		public virtual bool Evaluate(bool defaultResult)
		{
			return this.EvaluateConditions(defaultResult);
		}

		public virtual void Break()
		{}

		/// <summary>
		/// Gives null once finished or when no sequence has been built yet. Otherwise
		/// ActionUtils.GetCurrentAction receives the sequence's current action and the recursive
		/// flag.
		/// </summary>
		public virtual Action GetCurrentAction(bool recursive = false)
		{
			var action = _sequence != null && !finished ? _sequence.currentAction : null;
			
			return ActionUtils.GetCurrentAction(action, recursive);
		}

		/// <summary>
		/// Enumerates a copied list, actions first and then conditions, so changing either list
		/// during the loop does not disturb it.
		/// </summary>
		public virtual IEnumerator<Block> GetEnumerator()
		{
			var blocks = new List<Block>(_actions.ToArray());
			blocks.AddRange(_conditions.ToArray());
			return blocks.GetEnumerator();
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		/// <summary>
		/// Searches only the list matching the block's kind; any other kind of block gives false.
		/// </summary>
		public virtual bool Contains(Block block)
		{
			if (block != null)
			{
				if (block as Condition != null)
					return _conditions.Contains(block as Condition);
				else if (block as Action != null)
					return _actions.Contains(block as Action);
			}
			return false;
		}

		// Inherited from IActionContainer
		
		public virtual List<Action> GetActions(int sectionIndex = 0) {return _actions;}

		public int GetActionCount(int sectionIndex = 0) {return ActionUtils.GetActionCount(this);}

		/// <summary>
		/// There is only one action section, and GetActions ignores sectionIndex.
		/// </summary>
		public virtual int GetActionSectionsCount() {return 1;}

		public void AddAction(Action action, int sectionIndex = 0) {ContainerUtils.AddAction(this, action, sectionIndex);}

		public void InsertAction(Action action, int sectionIndex, int index) {ContainerUtils.InsertAction(this, action, sectionIndex, index);}
		
		public void InsertAction(Action action, int index) {ContainerUtils.InsertAction(this, action, index);}

		public T AddAction<T>(string caption = "", int sectionIndex = 0) where T : Action {return ContainerUtils.AddAction<T>(this, caption, sectionIndex);}
		
		public T AddAction<T>(int sectionIndex) where T : Action {return ContainerUtils.AddAction<T>(this, sectionIndex);}
		
		// Inherited from IConditionContainer

		public List<Condition> GetConditions() {return _conditions;}
		
		public void AddCondition(Condition condition) {ContainerUtils.AddCondition(this, condition);}

		public void InsertCondition(Condition condition, int index) {ContainerUtils.InsertCondition(this, condition, index);}

		public T AddCondition<T>(string caption = "") where T : Condition {return ContainerUtils.AddCondition<T>(this, caption);}
	}
}
