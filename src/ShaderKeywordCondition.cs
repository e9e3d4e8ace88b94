/*
 * Checks whether a named shader keyword is enabled. _scope decides whether the check is global,
 * through Shader.IsKeywordEnabled, or made against one Material's own keyword set. The keyword and
 * the material each come through VariableExt from a Variable field and an inline field.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates whether the specified Shader keyword is enabled.
	/// </summary>
	[Help("en", "Evaluates whether the specified Shader keyword is enabled.")]
	[Help("es", "Evalúa si la palabra clave de Shader especificada está habilitada.")]
	[AddComponentMenu("")]
	public sealed class ShaderKeywordCondition : Condition
	{
		public enum Comparison
		{
			IsEnabled,
			IsNotEnabled
		}

		public enum Scope
		{
			Global,
			Material
		}

		#region Fields

		[SerializeField]
		string _keyword = null;

		[SerializeField]
		Variable _keywordVar = null;

		[SerializeField]
		Comparison _comparison = default(Comparison);

		[SerializeField]
		Scope _scope = default(Scope);

		[SerializeField]
		Material _material = null;

		[SerializeField]
		Variable _materialVar = null;

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			string keyword = VariableExt.GetValue(_keywordVar, _keyword);
			// A null or empty keyword gives false for both IsEnabled and IsNotEnabled.
			if (keyword == null || keyword.Length == 0)
			{
				return false;
			}

			switch (_scope)
			{
				case Scope.Global:
					switch (_comparison)
					{
						case Comparison.IsEnabled:
							return Shader.IsKeywordEnabled(keyword);
						case Comparison.IsNotEnabled:
							return !Shader.IsKeywordEnabled(keyword);
					}
					break;

				case Scope.Material:
					// The material is resolved only in Material scope, and a missing material
					// returns false for either comparison.
					var material = VariableExt.GetValue(_materialVar, _material) as Material;
					if (material == null)
					{
						return false;
					}

					switch (_comparison)
					{
						case Comparison.IsEnabled:
							return material.IsKeywordEnabled(keyword);
						case Comparison.IsNotEnabled:
							return !material.IsKeywordEnabled(keyword);
					}
					break;
			}

			// Reached only for enum values outside the cases above.
			return false;
		}

		#endregion Methods
	}
}
