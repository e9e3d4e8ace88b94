/*
 * Sets one property of a 3D collider, with a separate property list for each built-in collider
 * type. OnExecute resolves the target through _targetVar. It then tries the target as a box,
 * sphere, capsule, mesh, wheel and terrain collider, in that order. The first match reads its own
 * enum selector, assigns a single value and returns. All branches draw on one set of typed
 * inspector fields read through _valueVar, so Radius and ContactOffset, for example, share
 * _floatValue. A collider of any other type falls through every test and is left unchanged.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the value of a specified Collider property.
	/// </summary>
    [Help("en", "Sets a property of the specified Collider.")]
    [Help("es", "Modifica una propiedad del componente Collider especificado.")]
    [AddComponentMenu("")]
	public sealed class SetColliderProperty : Action
	{
		//+++++++++++++++++//
		// PUBLIC ENUMS //
		//+++++++++++++++++//
		
		public enum ColliderProperty
		{
			Enabled,
			IsTrigger,
			Material,
			SharedMaterial,
			ContactOffset
		}
		
		public enum BoxColliderProperty
		{
			/// <summary>
			/// Unity serializes enum fields by their integer value. Inserting a member before
			/// existing ones therefore changes which property a saved action selects; adding
			/// members at the end keeps earlier selections intact.
			/// </summary>
			Center,
			Enabled,
			IsTrigger,
			Material,
			SharedMaterial,
			Size,
            ContactOffset
        }
		
		public enum SphereColliderProperty
		{
			Center,
			Enabled,
			IsTrigger,
			Material,
			Radius,
			SharedMaterial,
            ContactOffset
		}
		
		public enum CapsuleColliderProperty
		{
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
		
		public enum MeshColliderProperty
		{
			Convex,
			Enabled,
			IsTrigger,
			Material,
			SharedMaterial,
			SharedMesh,
            ContactOffset
        }
		
		public enum WheelColliderProperty
		{
			BrakeTorque,
			Center,
            ContactOffset,
            Enabled,
			ForceAppPointDistance,
			ForwardFriction,
			IsTrigger,
			Mass,
			Material,
			MotorTorque,
			Radius,
			SharedMaterial,
			SidewaysFriction,
			SteerAngle,
			SuspensionDistance,
			SuspensionSpring,
			WheelDampingRate
		}
		
		public enum TerrainColliderProperty
		{
			ContactOffset,
            Enabled,
            IsTrigger,
			Material,
			SharedMaterial,
			TerrainData
		}
		
		//+++++++++++++++++++++++//
		// INSPECTOR PROPERTIES //
		//+++++++++++++++++++++++//
		
		[SerializeField] private Collider _target;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// One selector per collider type; OnExecute reads only the selector matching the target's
		/// concrete type.
		/// </summary>
		[SerializeField] private ColliderProperty _baseProperty;
		[SerializeField] private BoxColliderProperty _boxProperty;
		[SerializeField] private SphereColliderProperty _sphereProperty;
		[SerializeField] private CapsuleColliderProperty _capsuleProperty;
		[SerializeField] private MeshColliderProperty _meshProperty;
		[SerializeField] private WheelColliderProperty _wheelProperty;
		[SerializeField] private TerrainColliderProperty _terrainProperty;

		/// <summary>
		/// Shared value slots. _vector3Value feeds Center and Size. _floatValue feeds every float
		/// property, including Radius, Height, the wheel torques and ContactOffset. _boolValue
		/// feeds Enabled, IsTrigger and Convex.
		/// </summary>
		[SerializeField] private Vector3 _vector3Value;
		[SerializeField] private bool _boolValue;
		[SerializeField] private PhysicMaterial _materialValue;
		[SerializeField] private float _floatValue;
		/// <summary>
		/// Read only by the capsule Direction case.
		/// </summary>
		[SerializeField] private Axis _axisValue;
        [SerializeField] private Mesh _meshValue;
        [SerializeField] private TerrainData _terrainDataValue;

        [SerializeField] private Variable _valueVar;

        //+++++++++++++++//
		// ACTION LOGIC //
		//+++++++++++++++//

		protected override void OnReset()
		{
			// Default target: this GameObject's Collider, or null if there is none.
			_target = gameObject.GetComponent<Collider>();
		}
								
		protected override void OnExecute()
		{
			// The variable takes precedence; the inspector target is only used when no variable
			// is set.
			Collider target = _targetVar.GetComponent<Collider>(_target);
			// With no collider from either source, the action does nothing.
			if( target == null )
			{
                return;
            }

			// Each type test below is an as-cast that yields null on a mismatch, and each matching
			// branch ends with return, so at most one branch runs.
			BoxCollider boxTarget = target as BoxCollider;
			if( boxTarget != null )
			{
				switch( _boxProperty )
				{
					case BoxColliderProperty.Center:
						boxTarget.center = _valueVar.GetValue( _vector3Value );
						break;
					case BoxColliderProperty.Enabled:
						boxTarget.enabled = _valueVar.GetValue( _boolValue );
						break;
					case BoxColliderProperty.IsTrigger:
						boxTarget.isTrigger = _valueVar.GetValue( _boolValue );
						break;
					case BoxColliderProperty.Material:
						// material and sharedMaterial both read _materialValue; the as-cast turns
						// any result that is not a PhysicMaterial into null.
						boxTarget.material = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case BoxColliderProperty.SharedMaterial:
						boxTarget.sharedMaterial = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case BoxColliderProperty.Size:
						boxTarget.size = _valueVar.GetValue( _vector3Value );
						break;
                    case BoxColliderProperty.ContactOffset:
                        boxTarget.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
				}
				return;
			}
			
			SphereCollider sphereTarget = target as SphereCollider;
			if( sphereTarget != null )
			{
				switch( _sphereProperty )
				{
					case SphereColliderProperty.Center:
						sphereTarget.center = _valueVar.GetValue( _vector3Value );
						break;
					case SphereColliderProperty.Enabled:
						sphereTarget.enabled = _valueVar.GetValue( _boolValue );
						break;
					case SphereColliderProperty.IsTrigger:
						sphereTarget.isTrigger = _valueVar.GetValue( _boolValue );
						break;
					case SphereColliderProperty.Material:
						sphereTarget.material = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case SphereColliderProperty.Radius:
						sphereTarget.radius = _valueVar.GetValue( _floatValue );
						break;
					case SphereColliderProperty.SharedMaterial:
						sphereTarget.sharedMaterial = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
                    case SphereColliderProperty.ContactOffset:
                        sphereTarget.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
				return;
			}
			
			CapsuleCollider capsuleTarget = target as CapsuleCollider;
			if( capsuleTarget != null )
			{
				switch( _capsuleProperty )
				{
					case CapsuleColliderProperty.Center:
						capsuleTarget.center = _valueVar.GetValue( _vector3Value );
						break;
					case CapsuleColliderProperty.Direction:
						// The result is cast back to Axis and then to its integer value, because
						// CapsuleCollider.direction is an int (0, 1 and 2 stand for X, Y and Z in
						// Unity).
						capsuleTarget.direction = (int)(Axis)_valueVar.GetValue( _axisValue );
						break;
					case CapsuleColliderProperty.Enabled:
						capsuleTarget.enabled = _valueVar.GetValue( _boolValue );
						break;
					case CapsuleColliderProperty.Height:
						capsuleTarget.height = _valueVar.GetValue( _floatValue );
						break;
					case CapsuleColliderProperty.IsTrigger:
						capsuleTarget.isTrigger = _valueVar.GetValue( _boolValue );
						break;
					case CapsuleColliderProperty.Material:
						capsuleTarget.material = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case CapsuleColliderProperty.Radius:
						capsuleTarget.radius = _valueVar.GetValue( _floatValue );
						break;
					case CapsuleColliderProperty.SharedMaterial:
						capsuleTarget.sharedMaterial = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
                    case CapsuleColliderProperty.ContactOffset:
                        capsuleTarget.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
			}
			
			MeshCollider meshTarget = target as MeshCollider;
			if( meshTarget != null )
			{
				switch( _meshProperty )
				{
					case MeshColliderProperty.Convex:
						// convex is a bool, so it shares _boolValue with Enabled and IsTrigger.
						meshTarget.convex = _valueVar.GetValue( _boolValue );
						break;
					case MeshColliderProperty.Enabled:
						meshTarget.enabled = _valueVar.GetValue( _boolValue );
						break;
					case MeshColliderProperty.IsTrigger:
						meshTarget.isTrigger = _valueVar.GetValue( _boolValue );
						break;
					case MeshColliderProperty.Material:
						meshTarget.material = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case MeshColliderProperty.SharedMaterial:
						meshTarget.sharedMaterial = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case MeshColliderProperty.SharedMesh:
						// SharedMesh reads _meshValue; a result that is not a Mesh becomes null
						// through the as-cast.
						meshTarget.sharedMesh = _valueVar.GetValue( _meshValue ) as Mesh;
						break;
                    case MeshColliderProperty.ContactOffset:
                        meshTarget.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
			}
			
			WheelCollider wheelTarget = target as WheelCollider;
			if( wheelTarget != null )
			{
				switch( _wheelProperty )
				{
					case WheelColliderProperty.BrakeTorque:
						// Brake torque, mass, motor torque, steering and suspension values all
						// come from the single _floatValue field, so each execution applies only
						// the one selected.
						wheelTarget.brakeTorque = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.Center:
						wheelTarget.center = _valueVar.GetValue( _vector3Value );
						break;
                    case WheelColliderProperty.ContactOffset:
                        wheelTarget.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.Enabled:
						wheelTarget.enabled = _valueVar.GetValue( _boolValue );
						break;
					case WheelColliderProperty.ForceAppPointDistance:
						wheelTarget.forceAppPointDistance = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.IsTrigger:
						wheelTarget.isTrigger = _valueVar.GetValue( _boolValue );
						break;
					case WheelColliderProperty.Mass:
						wheelTarget.mass = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.Material:
						wheelTarget.material = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case WheelColliderProperty.MotorTorque:
						wheelTarget.motorTorque = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.Radius:
						wheelTarget.radius = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.SharedMaterial:
						wheelTarget.sharedMaterial = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case WheelColliderProperty.SteerAngle:
						wheelTarget.steerAngle = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.SuspensionDistance:
						wheelTarget.suspensionDistance = _valueVar.GetValue( _floatValue );
						break;
					case WheelColliderProperty.WheelDampingRate:
						wheelTarget.wheelDampingRate = _valueVar.GetValue( _floatValue );
						break;
				}
				return;
			}
			
			// Terrain is the last type tried; a collider that matches none of the six types is
			// left unchanged.
			TerrainCollider terrainTarget = target as TerrainCollider;
			if( terrainTarget != null )
			{
				switch( _terrainProperty )
				{
					case TerrainColliderProperty.ContactOffset:
						// The common Collider properties are set through target, which is the same
						// object as terrainTarget; only TerrainData needs the derived type.
						target.contactOffset = _valueVar.GetValue( _floatValue );
						break;
					case TerrainColliderProperty.Enabled:
						target.enabled = _valueVar.GetValue( _boolValue );
						break;
					case TerrainColliderProperty.IsTrigger:
						target.isTrigger = _valueVar.GetValue( _boolValue );
						break;
					case TerrainColliderProperty.Material:
						target.material = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case TerrainColliderProperty.SharedMaterial:
						target.sharedMaterial = _valueVar.GetValue( _materialValue ) as PhysicMaterial;
						break;
					case TerrainColliderProperty.TerrainData:
                        // A result that is not TerrainData becomes null through the as-cast.
                        terrainTarget.terrainData = _valueVar.GetValue( _terrainDataValue ) as TerrainData;
						break;
				}
				return;
			}
		}
    }
}
