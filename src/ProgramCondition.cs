/*
 * Reports whether a Program block is finished, executing or enabled, or the negation of one of
 * these. The Program is fetched by passing _program to _programVar's getter, and its flags are
 * read at each evaluation.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates properties of the specified Program.")]
	[Help("es", "Evalúa propiedades del Program especificado.")]
	[AddComponentMenu("")]
	public sealed class ProgramCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------

		#region Enum

		public enum Comparison
		{
			IsFinished,
			IsNotFinished,
			IsExecuting,
			IsNotExecuting,
			IsEnabled,
			IsNotEnabled
		}
		
		#endregion

		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------

		#region Serialized members

		[SerializeField] Program _program;
		[SerializeField] Variable _programVar;
		[SerializeField] Comparison _comparison;
		
		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------

		#region Overrides
		
		/// <summary>
		/// Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			Program p = _programVar.GetValue<Program>(_program);
			// A missing Program gives false for every comparison, including the negated ones.
			if(p == null) return false;
			switch(_comparison)
			{
				case Comparison.IsFinished: return p.finished;
				case Comparison.IsNotFinished: return !p.finished;
				case Comparison.IsExecuting: return p.executing;
				case Comparison.IsNotExecuting: return !p.executing;
				// IsEnabled and IsNotEnabled read the enabledInEditor flag.
				case Comparison.IsEnabled: return p.enabledInEditor;
				case Comparison.IsNotEnabled: return !p.enabledInEditor;
				default: return false;
			}
		}

		#endregion
	}
}
