/*
 * Turns off a shader keyword, either globally with Shader.DisableKeyword or on one Material with
 * Material.DisableKeyword, depending on _scope. The keyword comes from _keywordVar.GetValue with
 * _keyword passed in.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Unsets a global shader keyword.")]
	[Help("es", "Deshabilita una palabra clave para todos los shaders.")]
	[AddComponentMenu("")]
	public sealed class DisableShaderKeyword : Action
	{
		public enum Scope
		{
			Global,
			Material
		}

		[SerializeField]
		private string _keyword;

		[SerializeField]
		private Variable _keywordVar;

		[SerializeField]
		private Scope _scope;

		[SerializeField]
		private Material _material;

		[SerializeField]
		private Variable _materialVar;

		protected override void OnExecute()
		{
			var keyword = _keywordVar.GetValue(_keyword);

			switch (_scope)
			{
				case Scope.Global:
					Execute(keyword);
					break;

				case Scope.Material:
					Execute(keyword, _materialVar.GetValue(_material) as Material);
					break;
			}
		}

		public static void Execute(string keyword)
		{
			// A null or empty keyword is skipped before reaching Unity.
			if (keyword == null || keyword.Length == 0)
				return;

			Shader.DisableKeyword(keyword);
		}

		public static void Execute(string keyword, Material material)
		{
			// This overload also skips when the material is null, for example when the variable
			// holds something that is not a Material.
			if (keyword == null || keyword.Length == 0 || material == null)
				return;

			material.DisableKeyword(keyword);
		}
	}
}
