/*
 * Sets one chosen property of a SurfaceEffector2D when the action runs. OnExecute resolves the
 * effector through _targetVar with _target passed in and does nothing if none is found. Otherwise
 * it assigns the value obtained by passing _valueVar and the inspector field matching _property to
 * VariableExt.GetValue. OnReset preselects an effector on the same GameObject.
 */
using UnityEngine;

namespace GameFlow
{
	/* Action that sets a property of a SurfaceEffector2D.  */
	[AddComponentMenu("")]
	[Help("en","Sets a property of the specified SurfaceEffector2D.")]
	[Help("es","Modifica una propiedad del componente SurfaceEffector2D especificado.")]
	public sealed class SetSurfaceEffector2DProperty : Action
	{
		// Public Enums

		public enum Property
		{
			/// <summary>
			/// Assets store the chosen member by its integer value, so reordering members changes
			/// existing selections.
			/// </summary>
			ColliderMask,
			ForceScale,
			Speed,
			SpeedVariation,
			UseBounce,
            UseColliderMask,
			UseContactForce,
            UseFriction,
        }

		// Inspector

		[SerializeField] private SurfaceEffector2D _target = null;
		[SerializeField] private Variable _targetVar;

        [SerializeField] private Property _property = Property.ColliderMask;
		[SerializeField] private LayerMask _colliderMaskValue;
		[SerializeField] private float _forceScaleValue;
		[SerializeField] private float _speedValue = 0;
		[SerializeField] private float _speedVariationValue = 0;
		[SerializeField] private bool _useBounceValue = false;
		[SerializeField] private bool _useColliderMaskValue = false;
		[SerializeField] private bool _useContactForceValue = false;
        [SerializeField] private bool _useFrictionValue = false;

		/// <summary>
		/// One Variable feeds every case.
		/// </summary>
		[SerializeField] private Variable _valueVar;

		// Messages

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<SurfaceEffector2D>();
		}

		protected override void OnExecute()
		{
			var instance = _targetVar.GetComponent<SurfaceEffector2D>(_target);

			if (instance == null) { return; }

			switch (_property)
			{
				case Property.ColliderMask:
					// LayerMask is converted to its int bit mask because colliderMask is an int;
					// layers 0 and 3 give 1 + 8 = 9. The mask only filters contacts while
					// useColliderMask is on.
					instance.colliderMask = VariableExt.GetValue(_valueVar, (int)_colliderMaskValue);
					break;

				case Property.ForceScale:
					instance.forceScale = VariableExt.GetValue(_valueVar, _forceScaleValue);
					break;

				case Property.Speed:
					instance.speed = VariableExt.GetValue(_valueVar, _speedValue);
					break;

				case Property.SpeedVariation:
					instance.speedVariation = VariableExt.GetValue(_valueVar, _speedVariationValue);
					break;

				case Property.UseBounce:
					instance.useBounce = VariableExt.GetValue(_valueVar, _useBounceValue);
					break;

                case Property.UseColliderMask:
					instance.useColliderMask = VariableExt.GetValue(_valueVar, _useColliderMaskValue);
					break;

				case Property.UseContactForce:
					instance.useContactForce = VariableExt.GetValue(_valueVar, _useContactForceValue);
					break;

                case Property.UseFriction:
                    instance.useFriction = VariableExt.GetValue(_valueVar, _useFrictionValue);
                    break;
			}
		}
	}
}
