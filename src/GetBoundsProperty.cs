/*
 * Reads a Bounds value, or one of its vector or scalar components, into the inherited _output.
 * _property selects which one. The Bounds is taken from _boundsVar together with the serialized
 * _bounds. Unlike the component readers, there is no null check and no OnReset, because Bounds is
 * a value type. The X, Y and Z members read single floats of the matching Vector3.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets the value of a property of the specified Bounds.")]
    [Help("es", "Lee el valor de una propiedad del Bounds especificado.")]
    [AddComponentMenu("")]
    public sealed class GetBoundsProperty : Function {

        /// <summary>
        /// Inline Bounds used together with _boundsVar. Because it is a struct, it always holds a
        /// value, even if it is all zeros.
        /// </summary>
        [SerializeField] private Bounds _bounds;
        [SerializeField] private Variable _boundsVar;
        [SerializeField] private BoundsProperty _property;
        
        protected override void OnExecute() {
            // Bounds is a struct, so src is a local copy and nothing below can alter _bounds.
            Bounds src = _boundsVar.GetValue( _bounds );

            // Whole-vector members write a Vector3. The suffixed members write one float from that
            // vector, so the output variable's type must match the selected member.
            switch ( _property ) {
                case BoundsProperty.Center:
                    // center is the box midpoint, and extents is half its size on each axis.
                    _output.SetValue( src.center );
                    break;
                case BoundsProperty.Center_X:
                    _output.SetValue( src.center.x );
                    break;
                case BoundsProperty.Center_Y:
                    _output.SetValue( src.center.y );
                    break;
                case BoundsProperty.Center_Z:
                    _output.SetValue( src.center.z );
                    break;
                case BoundsProperty.Extents:
                    _output.SetValue( src.extents );
                    break;
                case BoundsProperty.Extents_X:
                    _output.SetValue( src.extents.x );
                    break;
                case BoundsProperty.Extents_Y:
                    _output.SetValue( src.extents.y );
                    break;
                case BoundsProperty.Extents_Z:
                    _output.SetValue( src.extents.z );
                    break;
                case BoundsProperty.Max:
                    // max and min are center plus and minus extents. For example, center (1,2,3)
                    // with extents (0.5,1,2) gives max (1.5,3,5) and min (0.5,1,1).
                    _output.SetValue( src.max );
                    break;
                case BoundsProperty.Max_X:
                    _output.SetValue( src.max.x );
                    break;
                case BoundsProperty.Max_Y:
                    _output.SetValue( src.max.y );
                    break;
                case BoundsProperty.Max_Z:
                    _output.SetValue( src.max.z );
                    break;
                case BoundsProperty.Min:
                    _output.SetValue( src.min );
                    break;
                case BoundsProperty.Min_X:
                    _output.SetValue( src.min.x );
                    break;
                case BoundsProperty.Min_Y:
                    _output.SetValue( src.min.y );
                    break;
                case BoundsProperty.Min_Z:
                    _output.SetValue( src.min.z );
                    break;
                case BoundsProperty.Size:
                    // size is twice the extents. The example above gives (1,2,4), so Size_Z writes
                    // 4.
                    _output.SetValue( src.size );
                    break;
                case BoundsProperty.Size_X:
                    _output.SetValue( src.size.x );
                    break;
                case BoundsProperty.Size_Y:
                    _output.SetValue( src.size.y );
                    break;
                case BoundsProperty.Size_Z:
                    _output.SetValue( src.size.z );
                    break;
            }
        }
    }
}
