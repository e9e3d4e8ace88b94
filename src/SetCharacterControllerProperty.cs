/*
 * Sets one chosen CharacterController setting from a value held in the inspector or read through a
 * Variable. The Property enum picks the setting, and each member has its own typed inspector
 * field; only the field for the selected member is read when the action runs. OnReset fills the
 * default target with this GameObject's controller, and OnExecute resolves the final target
 * through _targetVar before writing the value.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the value of a specified CharacterController property.
	/// </summary>
	[Help("en","Sets a property of the specified CharacterController.")]
    [Help("es", "Modifica una propiedad del componente CharacterController especificado.")]
    [AddComponentMenu("")]
	public sealed class SetCharacterControllerProperty : Action
	{
		//+++++++++++++++++//
		// PUBLIC ENUMS //
		//+++++++++++++++++//
		
		public enum Property
		{
            /// <summary>
            /// Each member selects one case in OnExecute's switch and one typed field below named
            /// after it, so a new member needs both a field and a case.
            /// </summary>
            Center,
            ContactOffset,
            DetectCollisions,
            Enabled,
            Height,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial,
            SlopeLimit,
            StepOffset,
            SkinWidth
        }
		
		//+++++++++++++++++++++++//
		// INSPECTOR PROPERTIES //
		//+++++++++++++++++++++++//
		
		[SerializeField] private CharacterController _target;
		/// <summary>
		/// When this resolves to a controller, that controller is written to instead of _target.
		/// </summary>
		[SerializeField] private Variable _targetVar;
		[SerializeField] private Property _property;		
		[SerializeField] private Vector3 _centerValue;
        [SerializeField] private float _contactOffsetValue;
        [SerializeField] private bool _detectCollisionsValue;
        [SerializeField] private bool _enabledValue;
        [SerializeField] private float _heightValue;
        [SerializeField] private bool _isTriggerValue;
        [SerializeField] private PhysicMaterial _materialValue;
        [SerializeField] private float _radiusValue;
        [SerializeField] private PhysicMaterial _sharedMaterialValue;
        [SerializeField] private float _slopeLimitValue;
        [SerializeField] private float _stepOffsetValue;
        [SerializeField] private float _skinWidthValue;
		/// <summary>
		/// Read for whichever property is selected, and handed the inspector field for that
		/// property on every read.
		/// </summary>
		[SerializeField] private Variable _valueVar;

		
		//+++++++++++++++//
		// ACTION LOGIC //
		//+++++++++++++++//

		protected override void OnReset()
		{
			// Default target when the action is added or reset: the CharacterController on this
			// GameObject, or null if it has none.
			_target = gameObject.GetComponent<CharacterController>();
		}
								
		protected override void OnExecute()
		{
			CharacterController target = _targetVar.GetComponent<CharacterController>( _target );
			// With no controller from either source, nothing is written.
			if( target == null ) return;
			
			switch( _property )
			{
                case Property.Center:
                    target.center = _valueVar.GetValue(_centerValue);
                    break;
                case Property.ContactOffset:
                    target.contactOffset = _valueVar.GetValue(_contactOffsetValue);
                    break;
                case Property.DetectCollisions:
                    target.detectCollisions = _valueVar.GetValue(_detectCollisionsValue);
                    break;
                case Property.Enabled:
                    target.enabled = _valueVar.GetValue(_enabledValue);
                    break;
                case Property.Height:
                    target.height = _valueVar.GetValue(_heightValue);
                    break;
                case Property.IsTrigger:
                    target.isTrigger = _valueVar.GetValue(_isTriggerValue);
                    break;
                case Property.Material:
                    // The as-cast turns any result that is not a PhysicMaterial into null, which
                    // then clears the controller's material.
                    target.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                    break;
                case Property.Radius:
                    target.radius = _valueVar.GetValue(_radiusValue);
                    break;
				case Property.SharedMaterial:
                    target.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as PhysicMaterial;
                    break;
				case Property.SlopeLimit:
                    target.slopeLimit = _valueVar.GetValue(_slopeLimitValue);
                    break;
				case Property.StepOffset:
                    target.stepOffset = _valueVar.GetValue(_stepOffsetValue);
                    break;
				case Property.SkinWidth:
                    target.skinWidth = _valueVar.GetValue(_skinWidthValue);
                    break;
			}
		}
    }
}
