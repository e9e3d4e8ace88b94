/*
 * Sets one property of a 2D collider, with a property list chosen by the collider's concrete type.
 * The resolved target is tested in turn as BoxCollider2D, CircleCollider2D, EdgeCollider2D and
 * PolygonCollider2D. The first match reads its own enum selector, applies one value and returns.
 * Values come from four shared typed fields (Vector2, float, bool and material) read through
 * _valueVar, so one field feeds several properties. A Collider2D of any other type is left
 * untouched.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the value of a specified Collider2D property.
	/// </summary>
    [Help("en", "Sets a property of the specified Collider2D.")]
    [Help("es", "Modifica una propiedad del componente Collider2D especificado.")]
    [AddComponentMenu("")]
	public sealed class SetCollider2DProperty : Action
	{
		//+++++++++++++++++//
		// PUBLIC ENUMS //
		//+++++++++++++++++//
		
		public enum BaseProperty
		{
			/// <summary>
			/// Every enum below starts with these five members, in this order, so the common
			/// properties line up across collider types.
			/// </summary>
			Enabled,
			IsTrigger,
			Offset,
			SharedMaterial,
			UsedByEffector
		}
		
		public enum BoxProperty
		{
			Enabled,
			IsTrigger,
			Offset,
			SharedMaterial,
			UsedByEffector,
			/// <summary>
			/// Size and Offset both read _vector2Value, so one inspector vector serves whichever of
			/// the two is selected.
			/// </summary>
			Size
		}
		
		public enum CircleProperty
		{
			Enabled,
			IsTrigger,
			Offset,
			SharedMaterial,
			UsedByEffector,
			Radius
		}
		
		public enum EdgeProperty
		{
			Enabled,
			IsTrigger,
			Offset,
			SharedMaterial,
			UsedByEffector,
			EdgeCount,
			PointCount
		}
		
		public enum PolygonProperty
		{
			Enabled,
			IsTrigger,
			Offset,
			SharedMaterial,
			UsedByEffector,
			PathCount
        }

        //+++++++++++++++++++++++//
        // INSPECTOR PROPERTIES //
        //+++++++++++++++++++++++//

        [SerializeField] private Collider2D _target;
        [SerializeField] private Variable _targetVar;

        /// <summary>
        /// One selector per collider type; OnExecute reads only the selector that matches the
        /// target's type, so the others have no effect on a given target.
        /// </summary>
        [SerializeField] private BaseProperty _baseProperty;
        [SerializeField] private BoxProperty _boxProperty;
        [SerializeField] private CircleProperty _circleProperty;
        [SerializeField] private EdgeProperty _edgeProperty;
        [SerializeField] private PolygonProperty _polygonProperty;

        /// <summary>
        /// Shared value slots, chosen by the selected property. Offset and Size read _vector2Value,
        /// Radius reads _floatValue, and Enabled, IsTrigger and UsedByEffector all read _boolValue.
        /// </summary>
        [SerializeField] private Vector2 _vector2Value;
        [SerializeField] private float _floatValue;
        [SerializeField] private bool _boolValue;
        [SerializeField] private PhysicsMaterial2D _materialValue;

        [SerializeField] private Variable _valueVar;

        //+++++++++++++++//
        // ACTION LOGIC //
        //+++++++++++++++//

        protected override void OnReset()
        {
            // Default target: the Collider2D on this GameObject, or null if there is none.
            _target = gameObject.GetComponent<Collider2D>();
        }

        protected override void OnExecute()
        {
            // As in the other actions, a linked variable overrides the inspector target, which is
            // used when no variable is set.
            Collider2D target = _targetVar.GetComponent<Collider2D>(_target);
			// With no collider from either the variable or the inspector, nothing is changed.
			if (target == null)
			{
                return;
            }

            // The as-cast yields null for any other collider type, so control falls through to the
            // next type test.
            BoxCollider2D boxTarget = target as BoxCollider2D;
            if (boxTarget != null)
			{
                switch (_boxProperty)
				{
                    case BoxProperty.Enabled:
                        boxTarget.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxProperty.IsTrigger:
                        boxTarget.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxProperty.Offset:
                        boxTarget.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case BoxProperty.SharedMaterial:
                        // A result that is not a PhysicsMaterial2D becomes null through the
                        // as-cast, which clears the shared material.
                        boxTarget.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case BoxProperty.UsedByEffector:
                        boxTarget.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxProperty.Size:
                        boxTarget.size = _valueVar.GetValue(_vector2Value);
                        break;
                }
                // Returning here keeps a box collider from reaching the later type tests, so only
                // one switch runs per execution.
                return;
            }

            CircleCollider2D circleTarget = target as CircleCollider2D;
            if (circleTarget != null)
			{
                switch (_circleProperty)
				{
                    case CircleProperty.Enabled:
                        circleTarget.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case CircleProperty.IsTrigger:
                        circleTarget.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case CircleProperty.Offset:
                        circleTarget.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case CircleProperty.SharedMaterial:
                        circleTarget.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case CircleProperty.UsedByEffector:
                        circleTarget.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                    case CircleProperty.Radius:
                        // Radius is the only circle property taken from _floatValue.
                        circleTarget.radius = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }

            EdgeCollider2D edgeTarget = target as EdgeCollider2D;
            if (edgeTarget != null)
			{
                switch (_edgeProperty)
				{
                    case EdgeProperty.Enabled:
                        edgeTarget.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case EdgeProperty.IsTrigger:
                        edgeTarget.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case EdgeProperty.Offset:
                        edgeTarget.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case EdgeProperty.SharedMaterial:
                        edgeTarget.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case EdgeProperty.UsedByEffector:
                        edgeTarget.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                }
                return;
            }

            // This is the last type test; if it fails, the method ends without changing anything.
            PolygonCollider2D polygonTarget = target as PolygonCollider2D;
            if (polygonTarget != null)
			{
                switch (_polygonProperty)
				{
                    case PolygonProperty.Enabled:
                        polygonTarget.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case PolygonProperty.IsTrigger:
                        polygonTarget.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case PolygonProperty.Offset:
                        polygonTarget.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case PolygonProperty.SharedMaterial:
                        polygonTarget.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case PolygonProperty.UsedByEffector:
                        polygonTarget.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                }
            }
        }
    }
}
