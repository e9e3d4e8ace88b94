/*
 * Reads one selected property of a Rigidbody2D and writes it to the output. The component is
 * resolved through _sourceVar with the serialized _source, which OnReset seeds from the same
 * GameObject. When no body resolves, nothing is written. Every case copies one property unchanged,
 * so the output receives floats, Vector2s, booleans or Unity enums depending on the choice.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Rigidbody2D component.")]
	[Help("es", "Lee una propiedad del componente Rigidbody2D especificado.")]
	public sealed class GetRigidbody2DProperty : Function

	{
		[SerializeField] private               Rigidbody2D _source;
		[SerializeField] private GetRigidbody2DProperty.Property _property;
		[SerializeField] private                  Variable _sourceVar;
				
		protected override void OnReset()
		{
			// Reset picks up a Rigidbody2D on this same GameObject, if there is one.
			_source = gameObject.GetComponent<Rigidbody2D>();
		}

		protected override void OnExecute()
		{
			// A null result ends execution, so the output keeps its previous value.
			var rigidbody2D = _sourceVar.GetComponent<Rigidbody2D>(_source);
			
			if (rigidbody2D == null)
			{
				return;
			}
			
			switch (_property)
			{
				case Property.AngularDrag:
					_output.SetValue(rigidbody2D.angularDrag);
					break;
				case Property.AngularVelocity:
					// Angular velocity of a 2D body is a single float in degrees per second, not a
					// vector.
					_output.SetValue(rigidbody2D.angularVelocity);
					break;
				case Property.CenterOfMass:
					// CenterOfMass is in the body's local space. WorldCenterOfMass at the end of
					// the switch gives the same point in world space.
					_output.SetValue(rigidbody2D.centerOfMass);
					break;
				case Property.CollisionDetectionMode:
					// CollisionDetectionMode, Constraints, Interpolation and SleepMode are passed
					// to the output as their enum values.
					_output.SetValue(rigidbody2D.collisionDetectionMode);
					break;
				case Property.Constraints:
					_output.SetValue(rigidbody2D.constraints);
					break;
				case Property.Drag:
					_output.SetValue(rigidbody2D.drag);
					break;
				case Property.FreezeRotation:
					_output.SetValue(rigidbody2D.freezeRotation);
					break;
				case Property.GravityScale:
					_output.SetValue(rigidbody2D.gravityScale);
					break;
				case Property.Inertia:
					_output.SetValue(rigidbody2D.inertia);
					break;
				case Property.Interpolation:
					_output.SetValue(rigidbody2D.interpolation);
					break;
				case Property.IsKinematic:
					_output.SetValue(rigidbody2D.isKinematic);
					break;
				case Property.Mass:
					_output.SetValue(rigidbody2D.mass);
					break;
				case Property.Position:
					// Position is a Vector2 in world space.
					_output.SetValue(rigidbody2D.position);
					break;
				case Property.Rotation:
					// Rotation is a single angle in degrees about the z axis.
					_output.SetValue(rigidbody2D.rotation);
					break;
				case Property.Simulated:
					// Simulated is a boolean; when it is false, the body takes no part in the
					// physics simulation.
					_output.SetValue(rigidbody2D.simulated);
					break;
				case Property.SleepMode:
					_output.SetValue(rigidbody2D.sleepMode);
					break;
				case Property.Velocity:
					_output.SetValue(rigidbody2D.velocity);
					break;
				case Property.WorldCenterOfMass:
					_output.SetValue(rigidbody2D.worldCenterOfMass);
					break;
			}
		}
		
		/// <summary>
		/// Unity stores this enum by number, so append new members rather than inserting them.
		/// </summary>
		public enum Property
		{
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
			WorldCenterOfMass
		}
						
	}
}
