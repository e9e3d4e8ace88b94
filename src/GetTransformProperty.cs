/*
 * Reads a position, rotation or scale of a Transform, either one axis as a float or the whole
 * Vector3, in local or world space, and writes it to _output. The Transform comes from _sourceVar
 * with _source as the fallback; with no output or no Transform nothing is written. Rotations are
 * Euler angles in degrees and world scale is the lossy scale, so both are derived values rather
 * than stored ones.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets a <see cref="UnityEngine.Transform"/> property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Transform component.")]
    [Help("es", "Lee una propiedad del componente Transform especificado.")]
    public sealed class GetTransformProperty : Function
    {
        /// <summary>
        /// Transform properties.
        /// </summary>
        // Attention: This implementation depends on the order of declaration!
        // Check before changes!
        public enum Property
        {
            /// <summary>
            /// Unity stores _property as the member's integer. LocalPositionX is 0, Sep1 is 3,
            /// WorldPositionX is 4 and WorldScaleZ is 22, and the whole-vector members run from
            /// LocalPosition at 23 to WorldScale at 28, so inserting a member shifts every later
            /// saved selection.
            /// </summary>
            LocalPositionX,
            LocalPositionY,
            LocalPositionZ,
            /// <summary>
            /// The Sep members have no case in the switch, so selecting one writes nothing.
            /// </summary>
            Sep1,

            WorldPositionX,
            WorldPositionY,
            WorldPositionZ,
            Sep2,

            LocalRotationX,
            LocalRotationY,
            LocalRotationZ,
            Sep3,

            WorldRotationX,
            WorldRotationY,
            WorldRotationZ,
            Sep4,

            LocalScaleX,
            LocalScaleY,
            LocalScaleZ,
            Sep5,

            WorldScaleX,
            WorldScaleY,
            WorldScaleZ,
            
            LocalPosition,
            WorldPosition,
            LocalRotation,
            WorldRotation,
            LocalScale,
            WorldScale,
        }

        /// <summary>
        /// Transform asset.
        /// </summary>
        [SerializeField]
        private Transform _source = null;

        /// <summary>
        /// Transform variable.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;

        /// <summary>
        /// Transform property.
        /// </summary>
        [SerializeField]
        private Property _property = Property.LocalPositionX;

        #region Function implementation

        /// <summary>
        /// Gets the transform value.
        /// </summary>
        protected override void OnExecute()
        {
            // Checked first, so no Transform lookup happens when the output is unwired.
            if (_output == null)
                return;
            
            // A set _sourceVar wins; _source is used when no variable is set. A null result ends
            // the block with the output unchanged.
            var transform = _sourceVar.GetComponent<Transform>(_source);
            if (transform == null)
                return;
            
            // Each case reads its property afresh. The single-axis cases take one field of the
            // same Vector3 that the whole-vector cases at the end write in full.
            switch (_property)
            {
            case GetTransformProperty.Property.LocalPositionX:
                _output.SetValue(transform.localPosition.x);
                break;
            case GetTransformProperty.Property.LocalPositionY:
                _output.SetValue(transform.localPosition.y);
                break;
            case GetTransformProperty.Property.LocalPositionZ:
                _output.SetValue(transform.localPosition.z);
                break;
            // World position includes every parent's transform: with a parent at x 10 and local x
            // 2, under unit scale and no rotation, WorldPositionX is 12 while LocalPositionX is 2.
            case GetTransformProperty.Property.WorldPositionX:
                _output.SetValue(transform.position.x);
                break;
            case GetTransformProperty.Property.WorldPositionY:
                _output.SetValue(transform.position.y);
                break;
            case GetTransformProperty.Property.WorldPositionZ:
                _output.SetValue(transform.position.z);
                break;
            // Euler angles come back in the 0 to 360 range, so a rotation set as -30 degrees about
            // X reads as 330.
            case GetTransformProperty.Property.LocalRotationX:
                _output.SetValue(transform.localEulerAngles.x);
                break;
            case GetTransformProperty.Property.LocalRotationY:
                _output.SetValue(transform.localEulerAngles.y);
                break;
            case GetTransformProperty.Property.LocalRotationZ:
                _output.SetValue(transform.localEulerAngles.z);
                break;
            case GetTransformProperty.Property.WorldRotationX:
                _output.SetValue(transform.eulerAngles.x);
                break;
            case GetTransformProperty.Property.WorldRotationY:
                _output.SetValue(transform.eulerAngles.y);
                break;
            case GetTransformProperty.Property.WorldRotationZ:
                _output.SetValue(transform.eulerAngles.z);
                break;
            case GetTransformProperty.Property.LocalScaleX:
                _output.SetValue(transform.localScale.x);
                break;
            case GetTransformProperty.Property.LocalScaleY:
                _output.SetValue(transform.localScale.y);
                break;
            case GetTransformProperty.Property.LocalScaleZ:
                _output.SetValue(transform.localScale.z);
                break;
            // lossyScale approximates world scale from the parents' scales and can be inexact when
            // a parent is both rotated and scaled unevenly. With a parent scale of 2 and a local
            // scale of 3 on X, it reads 6.
            case GetTransformProperty.Property.WorldScaleX:
                _output.SetValue(transform.lossyScale.x);
                break;
            case GetTransformProperty.Property.WorldScaleY:
                _output.SetValue(transform.lossyScale.y);
                break;
            case GetTransformProperty.Property.WorldScaleZ:
                _output.SetValue(transform.lossyScale.z);
                break;
            // From here on, the whole Vector3 is written instead of one axis.
            case GetTransformProperty.Property.LocalPosition:
                _output.SetValue(transform.localPosition);
                break;
            case GetTransformProperty.Property.WorldPosition:
                _output.SetValue(transform.position);
                break;
            case GetTransformProperty.Property.LocalRotation:
                _output.SetValue(transform.localEulerAngles);
                break;
            case GetTransformProperty.Property.WorldRotation:
                _output.SetValue(transform.eulerAngles);
                break;
            case GetTransformProperty.Property.LocalScale:
                _output.SetValue(transform.localScale);
                break;
            case GetTransformProperty.Property.WorldScale:
                _output.SetValue(transform.lossyScale);
                break;
            }
        }
        #endregion
    }
}
