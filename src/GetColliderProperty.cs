/*
 * Reads one property from a collider and writes it to the function's output. The collider comes
 * from a variable or from a direct reference. OnExecute tests the collider's runtime type in a
 * fixed order: box, sphere, capsule, mesh, wheel, then terrain. It reads only the selector field
 * for the first type that matches. Each branch returns after its switch, so at most one value is
 * written per call. A null collider, or a collider of any type not in that list, leaves the output
 * untouched.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Keeps a separate serialized selector for each collider shape because each shape exposes a
	/// different set of properties; the collider's runtime type decides which selector is read.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Collider component.")]
	[Help("es", "Lee una propiedad del componente Collider especificado.")]
	public sealed class GetColliderProperty : Function
	{
		/// <summary>
		/// Unity serializes enum fields by their integer value, so inserting or reordering members
		/// would change which property a saved selection points to; the same holds for every
		/// selector enum below.
		/// </summary>
		public enum ColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			Enabled,
			IsTrigger,
			Material,
			SharedMaterial,
			ContactOffset
		}
		
		/// <summary>
		/// Box-only entries are Center and Size; the rest are the properties common to all
		/// colliders.
		/// </summary>
		public enum BoxColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			Center,
			Enabled,
			IsTrigger,
			Material, 
			SharedMaterial,
			Size,
			ContactOffset
		}

		/// <summary>
		/// Adds Center and Radius to the common set.
		/// </summary>
		public enum SphereColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			Center,
			Enabled,
			IsTrigger,
			Material,
			Radius,
			SharedMaterial,
			ContactOffset
		}

		/// <summary>
		/// Adds Center, Direction, Height and Radius to the common set.
		/// </summary>
		public enum CapsuleColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			Center,
			Direction,
			Enabled,
			Height,
			IsTrigger,
			Material, 
			Radius,
			SharedMaterial,
			ContactOffset
		}

		/// <summary>
		/// Adds Convex and SharedMesh to the common set.
		/// </summary>
		public enum MeshColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			Convex,
			Enabled,
			IsTrigger,
			Material,
			SharedMaterial,
			SharedMesh,
			ContactOffset
		}

		/// <summary>
		/// Members are in alphabetical order, so ContactOffset sits near the top here, unlike in
		/// the other selector enums.
		/// </summary>
		public enum WheelColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			BrakeTorque,
			Center,
			ContactOffset,
			Enabled,
			ForceAppPointDistance,
			ForwardFriction,
			IsGrounded,
			IsTrigger,
			Mass,
			Material,
			MotorTorque,
			Radius,
			RPM,
			SharedMaterial,
			SidewaysFriction,
			SprungMass,
			SteerAngle,
			SuspensionDistance,
			SuspensionSpring,
			WheelDampingRate
		}

		/// <summary>
		/// Adds TerrainData, the data the terrain collider takes its shape from.
		/// </summary>
		public enum TerrainColliderProperty
		{
			AttachedRigidbody,
			Bounds,
			ContactOffset,
			Enabled,
			IsTrigger,
			Material,
			SharedMaterial,
			TerrainData
		}
		
		/// <summary>
		/// A directly assigned collider is used when no variable is set.
		/// </summary>
		[SerializeField]
		private Collider _source;
		[SerializeField]
		private Variable _sourceVar;

		[SerializeField]
		private ColliderProperty _baseProperty;

		/// <summary>
		/// Only one of these selectors is read per execution: the one for the shape of the collider
		/// resolved in OnExecute. The others keep their serialized values but are ignored.
		/// </summary>
		[SerializeField]
		private BoxColliderProperty _boxProperty;
		[SerializeField]
		private SphereColliderProperty _sphereProperty;
		[SerializeField]
		private CapsuleColliderProperty _capsuleProperty;
		[SerializeField]
		private MeshColliderProperty _meshProperty;
		[SerializeField]
		private WheelColliderProperty _wheelProperty;
		[SerializeField]
		private TerrainColliderProperty _terrainProperty;

		/// <summary>
		/// Defaults the direct reference to a Collider on this GameObject; it stays null when the
		/// object has none, and OnExecute then relies on the variable alone.
		/// </summary>
		protected override void OnReset()
		{
			_source = gameObject.GetComponent<Collider>();
		}
		
		protected override void OnExecute()
		{
			// The variable takes priority; _source is passed as its fallback.
			Collider col = _sourceVar.GetComponent<Collider>(_source);
				
			// Neither source yields a collider, so the method returns before writing and the
			// output keeps its previous value.
			if (col == null)
				return;

			// The as-casts are tried one after another; a collider matching none of the six shapes
			// reaches the end of the method without writing anything.
			BoxCollider box = col as BoxCollider;
			if (box != null)
			{
				switch (_boxProperty)
				{
				// Common properties are read through the base Collider reference and
				// shape-specific ones, such as center and size, through the cast reference; both
				// refer to the same object.
				case BoxColliderProperty.AttachedRigidbody:
					_output.SetValue(col.attachedRigidbody);
					break;
				case BoxColliderProperty.Bounds:
					_output.SetValue(col.bounds);
					break;
				case BoxColliderProperty.Center:
					_output.SetValue(box.center);
					break;
				case BoxColliderProperty.Enabled:
					// Booleans such as enabled and isTrigger go out through SetToggleValue rather
					// than SetValue.
					_output.SetToggleValue(col.enabled);
					break;
				case BoxColliderProperty.IsTrigger:
					_output.SetToggleValue(col.isTrigger);
					break;
				case BoxColliderProperty.Material:
					_output.SetValue(col.material);
					break;
				case BoxColliderProperty.SharedMaterial:
					_output.SetValue(col.sharedMaterial);
					break;
				case BoxColliderProperty.Size:
					_output.SetValue(box.size);
					break;
				case BoxColliderProperty.ContactOffset:
					_output.SetValue(box.contactOffset);
					break;
				}

				// Returning here stops the later type tests from running once the shape is known.
				return;
			}

			SphereCollider sphere = col as SphereCollider;
			if (sphere != null)
			{
				switch (_sphereProperty)
				{
				case SphereColliderProperty.AttachedRigidbody:
					_output.SetValue(col.attachedRigidbody);
					break;
				case SphereColliderProperty.Bounds:
					_output.SetValue(col.bounds);
					break;
				case SphereColliderProperty.Center:
					_output.SetValue(sphere.center);
					break;
				case SphereColliderProperty.Enabled:
					_output.SetToggleValue(col.enabled);
					break;
				case SphereColliderProperty.IsTrigger:
					_output.SetToggleValue(col.isTrigger);
					break;
				case SphereColliderProperty.Material:
					_output.SetValue(col.material);
					break;
				case SphereColliderProperty.Radius:
					_output.SetValue(sphere.radius);
					break;
				case SphereColliderProperty.SharedMaterial:
					_output.SetValue(col.sharedMaterial);
					break;
				case SphereColliderProperty.ContactOffset:
					_output.SetValue(sphere.contactOffset);
					break;
				}
				
				return;
			}

			CapsuleCollider capsule = col as CapsuleCollider;
			if (capsule != null)
			{
				switch (_capsuleProperty)
				{
				case CapsuleColliderProperty.AttachedRigidbody:
					_output.SetValue(col.attachedRigidbody);
					break;
				case CapsuleColliderProperty.Bounds:
					_output.SetValue(col.bounds);
					break;
				case CapsuleColliderProperty.Center:
					_output.SetValue(capsule.center);
					break;
				case CapsuleColliderProperty.Direction:
					// capsule.direction is an int (in Unity, 0, 1 or 2 for the X, Y or Z axis); a
					// plain cast turns it into an Axis value, so the two numberings must agree.
					_output.SetValue((Axis)capsule.direction);
					break;
				case CapsuleColliderProperty.Enabled:
					_output.SetToggleValue(col.enabled);
					break;
				case CapsuleColliderProperty.Height:
					_output.SetValue(capsule.height);
					break;
				case CapsuleColliderProperty.IsTrigger:
					_output.SetToggleValue(col.isTrigger);
					break;
				case CapsuleColliderProperty.Material:
					_output.SetValue(col.material);
					break;
				case CapsuleColliderProperty.Radius:
					_output.SetValue(capsule.radius);
					break;
				case CapsuleColliderProperty.SharedMaterial:
					_output.SetValue(col.sharedMaterial);
					break;
				case CapsuleColliderProperty.ContactOffset:
					_output.SetValue(capsule.contactOffset);
					break;
				}
				
				return;
			}

			MeshCollider mesh = col as MeshCollider;
			if (mesh != null)
			{
				switch (_meshProperty)
				{
				case MeshColliderProperty.AttachedRigidbody:
					_output.SetValue(col.attachedRigidbody);
					break;
				case MeshColliderProperty.Bounds:
					_output.SetValue(col.bounds);
					break;
				case MeshColliderProperty.Convex:
					// Convex is written with SetValue, unlike Enabled and IsTrigger, so it reaches
					// the output as a plain boolean rather than a toggle.
					_output.SetValue(mesh.convex);
					break;
				case MeshColliderProperty.Enabled:
					_output.SetToggleValue(col.enabled);
					break;
				case MeshColliderProperty.IsTrigger:
					_output.SetToggleValue(col.isTrigger);
					break;
				case MeshColliderProperty.Material:
					_output.SetValue(col.material);
					break;
				case MeshColliderProperty.SharedMaterial:
					_output.SetValue(col.sharedMaterial);
					break;
				case MeshColliderProperty.SharedMesh:
					_output.SetValue(mesh.sharedMesh);
					break;
				case MeshColliderProperty.ContactOffset:
					_output.SetValue(col.contactOffset);
					break;
				}
				
				return;
			}

			WheelCollider wheel = col as WheelCollider;
			if (wheel != null)
			{
				switch (_wheelProperty)
				{
				case WheelColliderProperty.AttachedRigidbody:
					// The wheel branch reads every property through the WheelCollider reference,
					// including those inherited from Collider, which give the same values as
					// reading through col.
					_output.SetValue(wheel.attachedRigidbody);
					break;
				case WheelColliderProperty.Bounds:
					_output.SetValue(wheel.bounds);
					break;
				case WheelColliderProperty.BrakeTorque:
					_output.SetValue(wheel.brakeTorque);
					break;
				case WheelColliderProperty.Center:
					_output.SetValue(wheel.center);
					break;
				case WheelColliderProperty.ContactOffset:
					_output.SetValue(wheel.contactOffset);
					break;
				case WheelColliderProperty.Enabled:
					_output.SetToggleValue(wheel.enabled);
					break;
				case WheelColliderProperty.ForceAppPointDistance:
					_output.SetValue(wheel.forceAppPointDistance);
					break;
				case WheelColliderProperty.IsGrounded:
					// isGrounded reports whether the wheel currently touches something, so its
					// value can change from one execution to the next.
					_output.SetToggleValue(wheel.isGrounded);
					break;
				case WheelColliderProperty.IsTrigger:
					_output.SetToggleValue(wheel.isTrigger);
					break;
				case WheelColliderProperty.Mass:
					_output.SetValue(wheel.mass);
					break;
				case WheelColliderProperty.Material:
					_output.SetValue(wheel.material);
					break;
				case WheelColliderProperty.MotorTorque:
					_output.SetValue(wheel.motorTorque);
					break;
				case WheelColliderProperty.Radius:
					_output.SetValue(wheel.radius);
					break;
				case WheelColliderProperty.RPM:
					// rpm is the wheel's current rotation rate, read fresh at each execution.
					_output.SetValue(wheel.rpm);
					break;
				case WheelColliderProperty.SharedMaterial:
					_output.SetValue(wheel.sharedMaterial);
					break;
				case WheelColliderProperty.SprungMass:
					_output.SetValue(wheel.sprungMass);
					break;
				case WheelColliderProperty.SteerAngle:
					_output.SetValue(wheel.steerAngle);
					break;
				case WheelColliderProperty.SuspensionDistance:
					_output.SetValue(wheel.suspensionDistance);
					break;
				case WheelColliderProperty.WheelDampingRate:
					_output.SetValue(wheel.wheelDampingRate);
					break;
				}
				
				return;
			}

			TerrainCollider terrain = col as TerrainCollider;
			if (terrain != null)
			{
				switch (_terrainProperty)
				{
				case TerrainColliderProperty.AttachedRigidbody:
					_output.SetValue(col.attachedRigidbody);
					break;
				case TerrainColliderProperty.Bounds:
					_output.SetValue(col.bounds);
					break;
				case TerrainColliderProperty.ContactOffset:
					_output.SetValue(col.contactOffset);
					break;
				case TerrainColliderProperty.Enabled:
					_output.SetToggleValue(col.enabled);
					break;
				case TerrainColliderProperty.IsTrigger:
					_output.SetToggleValue(col.isTrigger);
					break;
				case TerrainColliderProperty.Material:
					_output.SetValue(col.material);
					break;
				case TerrainColliderProperty.SharedMaterial:
					_output.SetValue(col.sharedMaterial);
					break;
				case TerrainColliderProperty.TerrainData:
					// terrainData may be null when no data is assigned; the value is passed to
					// SetValue unchanged.
					_output.SetValue(terrain.terrainData);
					break;
				}
				
				return;
			}
		}
	}
}
