/*
 * Reads one selected property of a 3D Rigidbody and writes it to the output. The body comes from
 * _sourceVar with _source passed in, and OnReset seeds _source from this GameObject. Execution
 * stops when no body resolves. Most cases copy a property directly. Rotations are converted to
 * Euler angles, and IsSleeping is read through a method call.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Rigidbody component.")]
	[Help("es", "Lee una propiedad del componente Rigidbody especificado.")]
	public sealed class GetRigidbodyProperty : Function

	{
		[SerializeField] private GetRigidbodyProperty.Property _property;
		[SerializeField] private                      Rigidbody _source;
		[SerializeField] private                       Variable _sourceVar;
				
		protected override void OnReset()
		{
			// Reset uses a Rigidbody on this same GameObject, if there is one.
			_source = GetComponent<Rigidbody>();
		}

		protected override void OnExecute()
		{
			// A bound variable takes precedence; the serialized _source is used as its default.
			var rigidbody = _sourceVar.GetComponent<Rigidbody>(_source);

			if (rigidbody == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.AngularDrag:
					// Drag, angular drag and mass are output as floats; velocities and positions
					// are Vector3 values in world space.
					_output.SetValue(rigidbody.angularDrag);
					break;
				case Property.AngularVelocity:
					_output.SetValue(rigidbody.angularVelocity);
					break;
				case Property.CenterOfMass:
					_output.SetValue(rigidbody.centerOfMass);
					break;
				case Property.CollisionDetectionMode:
					// CollisionDetectionMode, Constraints and Interpolation are written as their
					// enum values.
					_output.SetValue(rigidbody.collisionDetectionMode);
					break;
				case Property.Constraints:
					_output.SetValue(rigidbody.constraints);
					break;
				case Property.DetectCollisions:
					_output.SetValue(rigidbody.detectCollisions);
					break;
				case Property.Drag:
					_output.SetValue(rigidbody.drag);
					break;
				case Property.FreezeRotation:
					_output.SetValue(rigidbody.freezeRotation);
					break;
				case Property.InertiaTensor:
					// The inertia tensor is the diagonal value as a Vector3. Its orientation is
					// given separately by the next case.
					_output.SetValue(rigidbody.inertiaTensor);
					break;
				case Property.InertiaTensorRotation:
					// The tensor's rotation quaternion is converted to Euler angles in degrees.
					_output.SetValue(rigidbody.inertiaTensorRotation.eulerAngles);
					break;
				case Property.Interpolation:
					_output.SetValue(rigidbody.interpolation);
					break;
				case Property.IsKinematic:
					_output.SetValue(rigidbody.isKinematic);
					break;
				case Property.IsSleeping:
					// IsSleeping is a method rather than a property, so it is called to obtain the
					// boolean.
					_output.SetValue(rigidbody.IsSleeping());
					break;
				case Property.Mass:
					_output.SetValue(rigidbody.mass);
					break;
				case Property.MaxAngularVelocity:
					// MaxAngularVelocity is the cap the physics engine applies to angular speed,
					// output as a float.
					_output.SetValue(rigidbody.maxAngularVelocity);
					break;
				case Property.Position:
					_output.SetValue(rigidbody.position);
					break;
				case Property.Rotation:
					// The world rotation is output as Euler angles in degrees, not as a
					// quaternion.
					_output.SetValue(rigidbody.rotation.eulerAngles);
					break;
				case Property.SolverIterations:
					// SolverIterations is an int count, unlike the surrounding float values.
					_output.SetValue(rigidbody.solverIterations);
					break;
				case Property.UseConeFriction:
					break;
				case Property.UseGravity:
					_output.SetValue(rigidbody.useGravity);
					break;
				case Property.Velocity:
					_output.SetValue(rigidbody.velocity);
					break;
				case Property.WorldCenterOfMass:
					// WorldCenterOfMass is in world space, whereas CenterOfMass above is local to
					// the body.
					_output.SetValue(rigidbody.worldCenterOfMass);
					break;
			}
		}

		/// <summary>
		/// Unity saves enum selections by number, so new members belong at the end.
		/// </summary>
		public enum Property
		{
			AngularDrag,
			AngularVelocity,
			CenterOfMass,
			CollisionDetectionMode,
			Constraints,
			DetectCollisions,
			Drag,
			FreezeRotation,
			InertiaTensor,
			InertiaTensorRotation,
			Interpolation,
			IsKinematic,
			IsSleeping,
			Mass,
			MaxAngularVelocity,
			Position,
			Rotation,
			SolverIterations,
			UseConeFriction,
			UseGravity,
			Velocity,
			WorldCenterOfMass
		}
						
	}
}
