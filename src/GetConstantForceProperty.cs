/*
 * Reads one vector from a ConstantForce component, chosen by _property, and writes it to the
 * output variable. The component is resolved by passing the serialized _source to
 * _sourceVar.GetComponent. OnReset pre-fills _source from the same GameObject.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en","Gets a property of the specified ConstantForce component.")]
	[Help("es","Lee una propiedad del componente ConstantForce especificado.")]  
	[AddComponentMenu("")]
	public sealed class GetConstantForceProperty : Function
	{
		public enum Property
		{
			Force = 0,
			RelativeForce,
			RelativeTorque,
			Torque
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private ConstantForce _source;
		[SerializeField]
		private Variable _sourceVar;
		[SerializeField]
		private Property _property;
		#pragma warning restore 0649
		
		protected override void OnReset()
		{
			_source = gameObject.GetComponent<ConstantForce>();
		}

		protected override void OnExecute()
		{
			// If no component resolves, the method returns at once and the output keeps whatever
			// value it held before.
			var source = _sourceVar.GetComponent(_source);
			if (source == null) {
				return;
			}
			
			switch (_property)
			{
				case Property.Force:
					_output.SetValue(source.force);
					break;	
					
				case Property.RelativeForce:
					_output.SetValue(source.relativeForce);
					break;
					
				case Property.RelativeTorque:
					_output.SetValue(source.relativeTorque);
					break;
					
				case Property.Torque:
					_output.SetValue(source.torque);
					break;
			}
		}
	}
}
