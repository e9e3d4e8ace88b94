/*
 * Reads one property of a Force value, chosen by _property, and writes it to the output variable.
 * The Force is resolved through _forceVar with _force passed in, and the default property is
 * Direction.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en","Gets a property of the specified Force.")]
	[Help("es","Lee una propiedad de la fuerza (Force) especificada.")]  
	[AddComponentMenu("")]
	public sealed class GetForceProperty : Function
	{
		public enum Property
		{
			Color = 0,
			Direction,
			Id,
			Magnitude
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private Force _force;
		[SerializeField]
		private Variable _forceVar;		
		[SerializeField]
		private Property _property = Property.Direction;
		#pragma warning restore 0649
		
		protected override void OnExecute()
		{
			if (_output == null) {
				return;
			}
			
			var force = _forceVar.GetValue<Force>(_force);
			// Without an output or a resolved Force, the method returns and writes nothing.
			if (force == null) {
				return;
			}
			
			switch (_property)
			{
				case Property.Color:
					_output.SetValue(force.color);
					break;	
					
				case Property.Direction:
					_output.SetValue(force.direction);
					break;
					
				case Property.Id:
					_output.SetValue(force.id);
					break;
					
				case Property.Magnitude:
					_output.SetValue(force.magnitude);
					break;
			}
		}
	}
}
