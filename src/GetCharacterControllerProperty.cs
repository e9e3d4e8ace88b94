/*
 * Reads one property of a CharacterController, chosen by _property, and writes it to _output.
 * OnReset defaults _source to the controller on the same GameObject. OnExecute resolves the
 * controller through _sourceVar.GetComponent with _source passed in, returns without writing when
 * none is found, and otherwise copies one member. The values range from bools and floats to
 * Bounds, vectors, flags and component references.
 */
using UnityEngine;
namespace GameFlow
{
    [Help("en","Gets a property of the specified CharacterController component.")]
    [Help("es","Lee una propiedad del componente CharacterController especificado.")]
    [AddComponentMenu("")]
    public sealed class GetCharacterControllerProperty : Function
    {
        /// <summary>
        /// SkinWidth sits last, outside alphabetical order; because the stored value is the
        /// member's integer, moving it would change what saved components select.
        /// </summary>
        public enum Property
        {
            AttachedRigidbody,
            Bounds,
            Center,
            CollisionFlags,
            ContactOffset,
            DetectCollisions,
            Enabled,
            Height,
            IsGrounded,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial,
            SlopeLimit,
            StepOffset,
            Velocity,
            SkinWidth
        }

        [SerializeField]
        private CharacterController _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnReset()
        {
            // Null when the GameObject has no CharacterController, which makes OnExecute return
            // early.
            _source = gameObject.GetComponent<CharacterController>();
        }

        protected override void OnExecute()
        {
            CharacterController charic = _sourceVar.GetComponent<CharacterController>(_source);
            if(charic == null)
                return;
            
            switch(_property)
            {
            case Property.AttachedRigidbody:
                // Writes the Rigidbody reference, or null when none is attached.
                _output.SetValue(charic.attachedRigidbody);
                break;

            case Property.Bounds:
                _output.SetValue(charic.bounds);
                break;
                
            case Property.Center:
                _output.SetValue(charic.center);
                break;
                
            case Property.CollisionFlags:
                // CollisionFlags and IsGrounded report the outcome of the latest Move or
                // SimpleMove call, not a fresh physics query.
                _output.SetValue(charic.collisionFlags);
                break;
                
            case Property.ContactOffset:
                _output.SetValue(charic.contactOffset);
                break;
                
            case Property.DetectCollisions:
                _output.SetValue(charic.detectCollisions);
                break;
                
            case Property.Enabled:
                _output.SetValue(charic.enabled);
                break;
                
            case Property.Height:
                _output.SetValue(charic.height);
                break;
                
            case Property.IsGrounded:
                _output.SetValue(charic.isGrounded);
                break;
                
            case Property.IsTrigger:
                _output.SetValue(charic.isTrigger);
                break;
                
            case Property.Material:
                _output.SetValue(charic.material);
                break;
                
            case Property.Radius:
                _output.SetValue(charic.radius);
                break;
                
            case Property.SharedMaterial:
                _output.SetValue(charic.sharedMaterial);
                break;
                
            case Property.SlopeLimit:
                _output.SetValue(charic.slopeLimit);
                break;
                
            case Property.StepOffset:
                _output.SetValue(charic.stepOffset);
                break;
                
            case Property.Velocity:
                _output.SetValue(charic.velocity);
                break;

            case Property.SkinWidth:
                _output.SetValue(charic.skinWidth);
                break;
            }
        }
    }
}
