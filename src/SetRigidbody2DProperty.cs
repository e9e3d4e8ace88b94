using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace GameFlow
{
	#region Action class

	/// <summary>Acción que modifica una propiedad del componente Rigidbody2D especificado.</summary>
	[Help("en", "Sets a property of the specified Rigidbody2D component.")]
	[Help("es", "Modifica una propiedad del componente Rigidbody2D especificado.")]
	[AddComponentMenu("")]
	public sealed class SetRigidbody2DProperty: Action
	{
		#region Public types
		/// <summary>Lista de propiedades disponibles.</summary>
		public enum Property
		{
			/// <summary>
			/// Each entry has its own typed field below, so adding an entry needs a new field and a
			/// new case in OnExecute.
			/// </summary>
			AngularDrag,
			AngularVelocity,
			CenterOfMass,
			CollisionDetectionMode,
			Constraints,
			Drag,
			FreezeRotation,
			GravityScale,
			Inertia,
			Interpolation,
			IsKinematic,
			Mass,
			Position,
			Rotation,
			Simulated,
			SleepMode,
			Velocity,
		}
		#endregion

		#region Inspector variables
		/// <summary>Referencia al componente Rigidbody2D al cual modificar.</summary>
		[SerializeField] private Rigidbody2D _target;

		/// <summary>Variable con referencia al componente a modificar.</summary>
		[SerializeField] private Variable _targetVar;

		/// <summary>Propiedad del componente que se quiere modificar.</summary>
		[SerializeField] private Property _property;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.AngularDrag"/>.</summary>
		[SerializeField] private float _angularDragValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.AngularVelocity"/>.</summary>
		[SerializeField] private float _angularVelocityValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.CenterOfMass"/>.</summary>
		[SerializeField] private Vector2 _centerOfMassValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.CollisionDetectionMode"/>.</summary>
		[SerializeField] private CollisionDetectionMode2D _collisionDetectionModeValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Constraints"/>.</summary>
		[SerializeField] private int _constraintsValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Drag"/>.</summary>
		[SerializeField] private float _dragValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.FreezeRotation"/>.</summary>
		[SerializeField] private bool _freezeRotationValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.GravityScale"/>.</summary>
		[SerializeField] private float _gravityScaleValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Inertia"/>.</summary>
		[SerializeField] private float _inertiaValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Interpolation"/>.</summary>
		[SerializeField] private RigidbodyInterpolation2D _interpolationValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.IsKinematic"/>.</summary>
		[SerializeField] private bool _isKinematicValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Mass"/>.</summary>
		[SerializeField] private float _massValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Position"/>.</summary>
		[SerializeField] private Vector2 _positionValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Rotation"/>.</summary>
		[SerializeField] private float _rotationValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Simulated"/>.</summary>
		[SerializeField] private bool _simulatedValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.SleepMode"/>.</summary>
		[SerializeField] private RigidbodySleepMode2D _sleepModeValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Velocity"/>.</summary>
		[SerializeField] private Vector2 _velocityValue;
		#endregion
		#region External Variables
		/// <summary>Variable que determina el valor a usar.</summary>
		[SerializeField] private Variable _valueVar;
		#endregion

		#region Action implementation
		/// <summary>
		/// Picks the Rigidbody2D on this same GameObject as the default target when the action is
		/// reset.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Rigidbody2D>();
		}


		/// <summary>
		/// A component found through _targetVar takes precedence, with _target used as the
		/// fallback; when neither gives a body, nothing changes.
		/// </summary>
		protected override void OnExecute()
		{
			var target = _targetVar.GetComponent<Rigidbody2D>(_target);
			if (target == null) return;

			switch (_property)
			{
				case Property.AngularDrag:
					target.angularDrag = _valueVar.GetValue(_angularDragValue);
					break;

				case Property.AngularVelocity:
					target.angularVelocity = _valueVar.GetValue(_angularVelocityValue);
					break;

				case Property.CenterOfMass:
					target.centerOfMass = _valueVar.GetValue(_centerOfMassValue);
					break;

				case Property.CollisionDetectionMode:
					// Enum-typed values are cast back after GetValue, so a variable holding an
					// integer still maps onto the enum.
					target.collisionDetectionMode = (CollisionDetectionMode2D)_valueVar.GetValue(_collisionDetectionModeValue);
					break;

				case Property.Constraints:
					// Constraints is kept as an int so several RigidbodyConstraints2D flags can be
					// combined; for example, 2 | 4 keeps both bits set.
					target.constraints = (RigidbodyConstraints2D)_valueVar.GetValue(_constraintsValue);
					break;

				case Property.Drag:
					target.drag = _valueVar.GetValue(_dragValue);
					break;

				case Property.FreezeRotation:
					target.freezeRotation = _valueVar.GetValue(_freezeRotationValue);
					break;

				case Property.GravityScale:
					target.gravityScale = _valueVar.GetValue(_gravityScaleValue);
					break;

				case Property.Inertia:
					target.inertia = _valueVar.GetValue(_inertiaValue);
					break;

				case Property.Interpolation:
					target.interpolation = (RigidbodyInterpolation2D)_valueVar.GetValue(_interpolationValue);
					break;

				case Property.IsKinematic:
					target.isKinematic = _valueVar.GetValue(_isKinematicValue);
					break;

				case Property.Mass:
					target.mass = _valueVar.GetValue(_massValue);
					break;

				case Property.Position:
					// This writes the physics body position directly, not the Transform.
					target.position = _valueVar.GetValue(_positionValue);
					break;

				case Property.Rotation:
					// The 2D rotation is a single angle around Z, in degrees.
					target.rotation = _valueVar.GetValue(_rotationValue);
					break;

				case Property.Simulated:
					target.simulated = _valueVar.GetValue(_simulatedValue);
					break;

				case Property.SleepMode:
					target.sleepMode = (RigidbodySleepMode2D)_valueVar.GetValue(_sleepModeValue);
					break;

				case Property.Velocity:
					target.velocity = _valueVar.GetValue(_velocityValue);
					break;
			}
		}
		#endregion
	}

	#endregion
}
