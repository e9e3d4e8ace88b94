using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace GameFlow
{
	#region Action class

	/// <summary>Acción que modifica una propiedad del componente Rigidbody especificado.</summary>
	[Help("en", "Sets a property of the specified Rigidbody component.")]
	[Help("es", "Modifica una propiedad del componente Rigidbody especificado.")]
	[AddComponentMenu("")]
	public sealed class SetRigidbodyProperty: Action
	{
		#region Public types
		/// <summary>Lista de propiedades disponibles.</summary>
		public enum Property
		{
			/// <summary>
			/// Several entries share one typed field (_floatValue, _boolValue, _vector3Value), so
			/// changing one of them changes the value stored for the others of that type.
			/// </summary>
			AngularDrag,
			AngularVelocity,
			CenterOfMass,
			CollisionDetectionMode,
			Constraints,
			DetectCollisions,
			Density,
			Drag,
			FreezeRotation,
			InertiaTensor,
			InertiaTensorRotation,
			Interpolation,
			IsKinematic,
			Mass,
			MaxAngularVelocity,
			Position,
			Rotation,
			SolverIterations,
			UseConeFriction,
			UseGravity,
			Velocity,
		}
		#endregion

		#region Inspector variables
		/// <summary>Referencia al componente Rigidbody al cual modificar.</summary>
		[SerializeField] private Rigidbody _target;

		/// <summary>Variable con referencia al componente a modificar.</summary>
		[SerializeField] private Variable _targetVar;

		/// <summary>Propiedad del componente que se quiere modificar.</summary>
		[SerializeField] private Property _property;

		/// <summary>Valor a ajustar para las propiedades numéricas enteras.</summary>
		[SerializeField] private int _intValue;

		/// <summary>Valor a ajustar para las propiedades numéricas reales.</summary>
		[SerializeField] private float _floatValue;

		/// <summary>Valor a ajustar para las propiedades booleanas.</summary>
		[SerializeField] private bool _boolValue;

		/// <summary>Valor a ajustar para las propiedades <see cref="Property.AngularVelocity"/>, <see cref="Property.CenterOfMass"/>, <see cref="Property.InertiaTensor"/>, <see cref="Property.Position"/>, <see cref="Property.Rotation"/>, o <see cref="Property.Velocity"/>.</summary>
		[SerializeField] private Vector3 _vector3Value;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.CollisionDetectionMode"/>.</summary>
		[SerializeField] private CollisionDetectionMode _collisionDetectionModeValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Constraints"/>.</summary>
		[SerializeField] private int _rigidbodyConstraintsValue;

		/// <summary>Valor a ajustar para la propiedad <see cref="Property.Interpolation"/>.</summary>
		[SerializeField] private RigidbodyInterpolation _rigidbodyInterpolationValue;
		#endregion
		#region External Variables
		/// <summary>Variable que determina el valor a usar.</summary>
		[SerializeField] private Variable _valueVar;
		#endregion

		#region Action implementation
		/// <summary>
		/// Picks the Rigidbody on this same GameObject as the default target when the action is
		/// reset.
		/// </summary>
		protected override void OnReset()
		{
			_target = GetComponent<Rigidbody>();
		}


		/// <summary>
		/// As in the 2D version, _targetVar wins here; _target is used when no variable is set.
		/// </summary>
		protected override void OnExecute()
		{
			var target = _targetVar.GetComponent<Rigidbody>(_target);
			if (target == null) return;

			switch (_property)
			{
				case Property.AngularDrag:
					target.angularDrag = _valueVar.GetValue(_floatValue);
					break;

				case Property.AngularVelocity:
					target.angularVelocity = _valueVar.GetValue(_vector3Value);
					break;

				case Property.CenterOfMass:
					target.centerOfMass = _valueVar.GetValue(_vector3Value);
					break;

				case Property.CollisionDetectionMode:
					target.collisionDetectionMode = (CollisionDetectionMode)_valueVar.GetValue(_collisionDetectionModeValue);
					break;

				case Property.Constraints:
					// The int holds combined RigidbodyConstraints flags and is cast when it is
					// applied.
					target.constraints = (RigidbodyConstraints)_valueVar.GetValue(_rigidbodyConstraintsValue);
					break;

				case Property.DetectCollisions:
					target.detectCollisions = _valueVar.GetValue(_boolValue);
					break;

				case Property.Density:
					// Density has no settable property, so SetDensity is called, which derives
					// mass from the colliders' volume.
					target.SetDensity(_valueVar.GetValue(_floatValue));
					break;

				case Property.Drag:
					target.drag = _valueVar.GetValue(_floatValue);
					break;

				case Property.FreezeRotation:
					target.freezeRotation = _valueVar.GetValue(_boolValue);
					break;

				case Property.InertiaTensor:
					target.inertiaTensor = _valueVar.GetValue(_vector3Value);
					break;

				case Property.InertiaTensorRotation:
					// The Vector3 is read as Euler angles in degrees; for example, (0, 90, 0)
					// becomes a quarter turn about Y.
					target.inertiaTensorRotation = Quaternion.Euler(_valueVar.GetValue(_vector3Value));
					break;

				case Property.Interpolation:
					target.interpolation = (RigidbodyInterpolation)_valueVar.GetValue(_rigidbodyInterpolationValue);
					break;

				case Property.IsKinematic:
					target.isKinematic = _valueVar.GetValue(_boolValue);
					break;

				case Property.Mass:
					target.mass = _valueVar.GetValue(_floatValue);
					break;

				case Property.MaxAngularVelocity:
					target.maxAngularVelocity = _valueVar.GetValue(_floatValue);
					break;

				case Property.Position:
					target.position = _valueVar.GetValue(_vector3Value);
					break;

				case Property.Rotation:
					// This sets the body's rotation from Euler angles, in degrees.
					target.rotation = Quaternion.Euler(_valueVar.GetValue(_vector3Value));
					break;

				case Property.SolverIterations:
					target.solverIterations = _valueVar.GetValue(_intValue);
					break;

				// This entry performs no assignment, so choosing it leaves the body unchanged.
				case Property.UseConeFriction:
					break;

				case Property.UseGravity:
					target.useGravity = _valueVar.GetValue(_boolValue);
					break;

				case Property.Velocity:
					target.velocity = _valueVar.GetValue(_vector3Value);
					break;
			}
		}
		#endregion
	}

	#endregion
}
