/*
 * Base for conditions, which are yes/no blocks joined to the next condition in their container's
 * list by a connective. Loading chooses how _Evaluate works. In play mode and in builds it calls
 * OnEvaluate directly. In the editor outside play mode it goes through a delegate looked up by
 * concrete type in a static table, and falls back to OnEvaluate when that type has no entry.
 */
using UnityEngine;
using System.Collections;

namespace GameFlow
{
	[HideInSelector]
	public abstract class Condition : Block
	{
		[SerializeField] private string _caption;
		[SerializeField] private Connective _connective;

		internal _EvaluationDelegate _Evaluate;
		internal EvaluationDelegate _Delegate;
		private static Hashtable _delegates = new Hashtable();
		
		protected Condition() {}
		
		public string caption
		{
			get { return _caption; }
			set { _caption = value; }
		}
		
		public Connective connective { get { return _connective; } }

		public sealed override bool independent { get { return false; } }

		/// <summary>
		/// A newly added condition starts disabled.
		/// </summary>
		private void Reset()
		{
			HideInInspector();
			enabled = false;
			SetResetFlag();
			_OnReset();
		}

		internal override void _OnLoad()
		{
			_Evaluate = OnEvaluate;
			if (Application.isEditor)
			{
				_Delegate = _delegates[GetType()] as EvaluationDelegate;
				if (!Application.isPlaying)
					_Evaluate = OnDelegate;
			}
			OnLoad();
		}

		protected abstract bool OnEvaluate();
		
		protected virtual bool OnDelegate()
		{
			if (_Delegate != null)
				return _Delegate(this);
			return OnEvaluate();
		}

		/// <summary>
		/// Returns false when no delegate was found for this type.
		/// </summary>
		protected bool Delegate()
		{
			return _Delegate != null ? _Delegate(this) : false;
		}
		
		public delegate bool EvaluationDelegate(Condition condition);
		
		internal delegate bool _EvaluationDelegate();
	}
}
