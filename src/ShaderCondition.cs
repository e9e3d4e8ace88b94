/*
 * Reports whether a Shader, resolved through VariableExt from _shaderVar and _shader, is supported
 * on the running graphics hardware, or the opposite.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates whether the specified Shader is supported.
	/// </summary>
	[Help("en", "Evaluates whether the specified Shader is supported.")]
	[Help("es", "Evalúa si el Shader especificado está soportado.")]
	[AddComponentMenu("")]
	public sealed class ShaderCondition : Condition
	{
		public enum Comparison
		{
			IsSupported,
			IsNotSupported
		}

		#region Fields

		[SerializeField]
		Shader _shader = null;

		[SerializeField]
		Variable _shaderVar = null;

		[SerializeField]
		Comparison _comparison = default(Comparison);

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			var shader = VariableExt.GetValue(_shaderVar, _shader) as Shader;
			// A missing shader gives false in both modes, so IsNotSupported is not simply the
			// negation of IsSupported.
			if (shader == null)
			{
				return false;
			}

			switch (_comparison)
			{
				case Comparison.IsSupported:
					return shader.isSupported;
				case Comparison.IsNotSupported:
					return !shader.isSupported;
				default:
					return false;
			}
		}

		#endregion Methods
	}
}
