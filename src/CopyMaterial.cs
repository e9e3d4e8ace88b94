/*
 * Copies the property values of one Material onto another, both resolved through Variables. The
 * target Material object itself is kept.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Copies the properties of the specified Material.")]
	[Help("es", "Copia las propiedades del Material especificado.")]
	[AddComponentMenu("")]
	public sealed class CopyMaterial: Action
	{
		[SerializeField] private Material _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Material _target;
		[SerializeField] private Variable _targetVar;


		public CopyMaterial():base() {}


		protected override void OnExecute()
		{
			Material source = _sourceVar.GetValue(_source) as Material;
			Material target = _targetVar.GetValue(_target) as Material;
			CopyMaterial.Execute(source, target);
		}


		public static void Execute(Material source, Material target)
		{
			// A missing material ends the call. So does a source that is the target itself, since
			// copying a material onto itself would change nothing.
			if(source == null || target == null || source == target) return;
			target.CopyPropertiesFromMaterial(source);
		}


		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
