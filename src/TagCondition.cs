/*
 * Compares the tag of a GameObject, resolved from _gameObjectVar and _gameObject, with a tag name
 * resolved from _tagVar and _tag.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates the Tag of the specified GameObject.
	/// </summary>
	[Help("en", "Evaluates the Tag of the specified GameObject.")]
	[Help("es", "Evalúa la etiqueta del GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class TagCondition : Condition
	{
		public enum Comparison
		{
			IsEqualTo,
			IsNotEqualTo
		}

		#region Fields

		[SerializeField]
		GameObject _gameObject = null;

		[SerializeField]
		Variable _gameObjectVar = null;

		[SerializeField]
		Comparison _comparison = default(Comparison);

		[SerializeField]
		Variable _tagVar = null;

		[SerializeField]
		string _tag = "Untagged";

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			var go = VariableExt.GetValue(_gameObjectVar, _gameObject) as GameObject;
			if (go == null)
			{
				// A missing GameObject gives false even for IsNotEqualTo.
				return false;
			}

			switch (_comparison)
			{
				case Comparison.IsEqualTo:
					// string.Equals is an ordinal, case-sensitive match here. A null tag name
					// never matches, so IsNotEqualTo then returns true.
					return go.tag.Equals(VariableExt.GetValue(_tagVar, _tag));
				case Comparison.IsNotEqualTo:
					return !go.tag.Equals(VariableExt.GetValue(_tagVar, _tag));
			}

			return false;
		}

		#endregion Methods
	}
}
