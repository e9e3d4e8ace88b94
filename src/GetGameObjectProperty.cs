/*
 * Reads one property of a GameObject, chosen by _property, and writes it to the output variable
 * with a setter matched to its kind. Booleans use SetToggleValue, the layer and tag use their own
 * setters, and everything else uses SetValue.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en","Gets a property of the specified GameObject.")]
	[Help("es","Lee una propiedad del GameObject especificado.")]  
	[AddComponentMenu("")]
	public sealed class GetGameObjectProperty : Function
	{
		public enum Property
		{
			Active = 0,
			InstanceID,
			IsStatic, 
			Layer,
			Name, 
			Tag, 
			Transform
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private GameObject _target;
		[SerializeField]
		private Variable _targetVar;				
		[SerializeField]
		private Property _property;
		#pragma warning restore 0649
		
		public Property property { get { return _property; } }
		
		protected override void OnExecute()
		{
			if (_output == null) {
				return;
			}
			
			var target = _targetVar.GetValue(_target) as GameObject;
			if (target == null) {
				// A missing output or an unresolved GameObject ends the call without writing
				// anything.
				return;
			}
			
			switch (_property)
			{
				case Property.Active:
					// activeInHierarchy is false when any parent is inactive, even if the object
					// itself is active.
					_output.SetToggleValue(target.activeInHierarchy);
					break;	
					
				case Property.InstanceID:
					_output.SetValue(target.GetInstanceID());
					break;
					
				case Property.IsStatic:
					_output.SetToggleValue(target.isStatic);
					break;

				case Property.Layer:
					_output.SetLayerValue(target.layer);
					break;
					
				case Property.Name:
					_output.SetValue(target.name);
					break;
					
				case Property.Tag:
					_output.SetTagValue(target.tag);
					break;

				case Property.Transform:
					_output.SetValue( target.GetComponent<Transform>() );
					break;
			}
		}
	}
}
