/*
 * Reads the force, relative force or torque of a ConstantForce2D and writes it to the output. The
 * component comes from a variable or a direct reference; when none is found, nothing is written.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified ConstantForce2D component.")]
	[Help("es", "Lee una propiedad del componente ConstantForce2D especificado.")]
	public sealed class GetConstantForce2DProperty : Function
	{
		public enum Property
		{
			Force,
			RelativeForce,
			Torque
		}
		
		[SerializeField]
		private ConstantForce2D _source;
		[SerializeField]
		private Variable _sourceVar;

		[SerializeField]
		private Property _property;

		protected override void OnReset()
		{
			// Defaults the reference to a ConstantForce2D on this GameObject, leaving it null when
			// there is none.
			_source = gameObject.GetComponent<ConstantForce2D>();
		}

		protected override void OnExecute()
		{
			ConstantForce2D physics = _sourceVar.GetComponent<ConstantForce2D>(_source);
			if (physics == null)
				return;

			switch (_property)
			{
			case Property.Force:
				_output.SetValue(physics.force);
				break;
			case Property.RelativeForce:
				_output.SetValue(physics.relativeForce);
				break;
			case Property.Torque:
				_output.SetValue(physics.torque);
				break;
			}
		}
	}
}
