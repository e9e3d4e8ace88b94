/*
 * Reads one property of a 2D collider and writes it to the inherited _output, with the available
 * properties depending on the collider's shape. OnExecute resolves the collider, then casts it in
 * turn to BoxCollider2D, CircleCollider2D, EdgeCollider2D and PolygonCollider2D. The first cast
 * that succeeds selects which property field is read, and its block returns once it has written.
 * Any other Collider2D subclass, or a missing collider, leaves the output unwritten. Boolean
 * members are written with SetToggleValue, while every other value uses SetValue.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets a property of the specified Collider2D component.")]
    [Help("es","Lee una propiedad del componente Collider2D especificado.")]
    [AddComponentMenu("")]
    public sealed class GetCollider2DProperty : Function
    {
        /// <summary>
        /// Lists the nine members shared by every shape enum below, in the same order.
        /// </summary>
        public enum BaseProperty
        {
            AttachedRigidbody,
            Bounds,
            Density,
            Enabled,
            IsTrigger,
            Offset,
            ShapeCount,
            SharedMaterial,
            UsedByEffector
        }

        /// <summary>
        /// Shares the first nine members with BaseProperty, so common selections keep the same
        /// integer in every shape enum; the shape-only member comes last.
        /// </summary>
        public enum BoxProperty
        {
            AttachedRigidbody,
            Bounds,
            Density,
            Enabled,
            IsTrigger,
            Offset,
            ShapeCount,
            SharedMaterial,
            UsedByEffector,
            Size
        }

        /// <summary>
        /// Radius is the circle-only member appended after the shared nine.
        /// </summary>
        public enum CircleProperty
        {
            AttachedRigidbody,
            Bounds,
            Density,
            Enabled,
            IsTrigger,
            Offset,
            ShapeCount,
            SharedMaterial,
            UsedByEffector,
            Radius
        }

        /// <summary>
        /// EdgeCount comes before PointCount here; the stored value follows this order, not the
        /// order of the cases in OnExecute.
        /// </summary>
        public enum EdgeProperty
        {
            AttachedRigidbody,
            Bounds,
            Density,
            Enabled,
            IsTrigger,
            Offset,
            ShapeCount,
            SharedMaterial,
            UsedByEffector,
            EdgeCount,
            PointCount
        }

        /// <summary>
        /// PathCount is the polygon-only member appended after the shared nine.
        /// </summary>
        public enum PolygonProperty
        {
            AttachedRigidbody,
            Bounds,
            Density,
            Enabled,
            IsTrigger,
            Offset,
            ShapeCount,
            SharedMaterial,
            UsedByEffector,
            PathCount
        }

        [SerializeField]
        private Collider2D _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private BaseProperty _baseProperty;

        /// <summary>
        /// Each shape reads only its own field, so a box collider always uses _boxProperty whatever
        /// the other shape fields hold.
        /// </summary>
        [SerializeField]
        private BoxProperty _boxProperty;

        [SerializeField]
        private CircleProperty _circleProperty;

        [SerializeField]
        private EdgeProperty _edgeProperty;

        [SerializeField]
        private PolygonProperty _polygonProperty;

        protected override void OnReset()
        {
            // GetComponent yields null when the GameObject has no Collider2D, and OnExecute then
            // returns early.
            _source = gameObject.GetComponent<Collider2D>();
        }

        protected override void OnExecute()
        {
            // The variable takes priority, and the directly assigned collider is used when no
            // variable is set.
            Collider2D collider = _sourceVar.GetComponent<Collider2D>(_source);

            if(collider == null)
                return;

            // `as` yields null when the collider is another shape, so control moves on to the next
            // cast.
            var box = collider as BoxCollider2D;
            if(box != null)
            {
                switch(_boxProperty)
                {
                case BoxProperty.AttachedRigidbody:
                    // Shared members are read through the base Collider2D reference; only Size
                    // needs the BoxCollider2D cast.
                    _output.SetValue(collider.attachedRigidbody);
                    break;
                    
                case BoxProperty.Bounds:
                    _output.SetValue(collider.bounds);
                    break;
                    
                case BoxProperty.Enabled:
                    // Enabled, IsTrigger and UsedByEffector go through SetToggleValue in every
                    // shape block.
                    _output.SetToggleValue(collider.enabled);
                    break;
                    
                case BoxProperty.IsTrigger:
                    _output.SetToggleValue(collider.isTrigger);
                    break;
                    
                case BoxProperty.Offset:
                    _output.SetValue(collider.offset);
                    break;
                    
                case BoxProperty.ShapeCount:
                    _output.SetValue(collider.shapeCount);
                    break;
                    
                case BoxProperty.Density:
                    _output.SetValue(collider.density);
                    break;

                case BoxProperty.UsedByEffector:
                    _output.SetToggleValue(collider.usedByEffector);
                    break;

                case BoxProperty.SharedMaterial:
                    _output.SetValue(collider.sharedMaterial);
                    break;
                    
                case BoxProperty.Size:
                    _output.SetValue(box.size);
                    break;
                }
                
                // Ends the method once a shape has matched, so the remaining casts are skipped.
                return;
            }
            
            var circle = collider as CircleCollider2D;
            if(circle != null)
            {
                switch(_circleProperty)
                {
                case CircleProperty.AttachedRigidbody:
                    _output.SetValue(collider.attachedRigidbody);
                    break;
                    
                case CircleProperty.Bounds:
                    _output.SetValue(collider.bounds);
                    break;
                    
                case CircleProperty.Enabled:
                    _output.SetToggleValue(collider.enabled);
                    break;
                    
                case CircleProperty.IsTrigger:
                    _output.SetToggleValue(collider.isTrigger);
                    break;
                    
                case CircleProperty.Offset:
                    _output.SetValue(collider.offset);
                    break;
                    
                case CircleProperty.ShapeCount:
                    _output.SetValue(collider.shapeCount);
                    break;
                    
                case CircleProperty.Density:
                    _output.SetValue(collider.density);
                    break;

                case CircleProperty.UsedByEffector:
                    _output.SetToggleValue(collider.usedByEffector);
                    break;

                case CircleProperty.SharedMaterial:
                    _output.SetValue(collider.sharedMaterial);
                    break;
                    
                case CircleProperty.Radius:
                    // Radius is the only case in this block that reads through the
                    // CircleCollider2D reference.
                    _output.SetValue(circle.radius);
                    break;
                }
                
                return;
            }
            
            var edge = collider as EdgeCollider2D;
            if(edge != null)
            {
                switch(_edgeProperty)
                {
                case EdgeProperty.AttachedRigidbody:
                    _output.SetValue(collider.attachedRigidbody);
                    break;
                    
                case EdgeProperty.Bounds:
                    _output.SetValue(collider.bounds);
                    break;
                    
                case EdgeProperty.Enabled:
                    _output.SetToggleValue(collider.enabled);
                    break;
                    
                case EdgeProperty.IsTrigger:
                    _output.SetToggleValue(collider.isTrigger);
                    break;
                    
                case EdgeProperty.Offset:
                    _output.SetValue(collider.offset);
                    break;
                    
                case EdgeProperty.ShapeCount:
                    _output.SetValue(collider.shapeCount);
                    break;
                    
                case EdgeProperty.Density:
                    _output.SetValue(collider.density);
                    break;

                case EdgeProperty.UsedByEffector:
                    _output.SetToggleValue(collider.usedByEffector);
                    break;

                case EdgeProperty.SharedMaterial:
                    _output.SetValue(collider.sharedMaterial);
                    break;
                    
                case EdgeProperty.PointCount:
                    // For an open edge chain the edge count is one less than the point count; 4
                    // points give 3 edges.
                    _output.SetValue(edge.pointCount);
                    break;
                    
                case EdgeProperty.EdgeCount:
                    _output.SetValue(edge.edgeCount);
                    break;
                }
                
                return;
            }
            
            var polygon = collider as PolygonCollider2D;
            if(polygon != null)
            {
                switch(_polygonProperty)
                {
                case PolygonProperty.AttachedRigidbody:
                    _output.SetValue(collider.attachedRigidbody);
                    break;

                case PolygonProperty.Bounds:
                    _output.SetValue(collider.bounds);
                    break;

                case PolygonProperty.Enabled:
                    _output.SetToggleValue(collider.enabled);
                    break;

                case PolygonProperty.IsTrigger:
                    _output.SetToggleValue(collider.isTrigger);
                    break;

                case PolygonProperty.Offset:
                    _output.SetValue(collider.offset);
                    break;

                case PolygonProperty.ShapeCount:
                    _output.SetValue(collider.shapeCount);
                    break;

                case PolygonProperty.Density:
                    _output.SetValue(collider.density);
                    break;

                case PolygonProperty.UsedByEffector:
                    _output.SetToggleValue(collider.usedByEffector);
                    break;

                case PolygonProperty.SharedMaterial:
                    _output.SetValue(collider.sharedMaterial);
                    break;

                case PolygonProperty.PathCount:
                    // Writes how many separate outlines the polygon collider holds.
                    _output.SetValue(polygon.pathCount);
                    break;
                }
                
                // Returns here as the other shape blocks do; a collider that matched none of the
                // four casts reaches the end without writing.
                return;
            }
        }
    }
}
