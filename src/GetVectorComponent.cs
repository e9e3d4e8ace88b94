/*
 * Picks one component of a Vector2, Vector3 or Vector4 and writes it to _output as a float.
 * _vectorType decides which of the three field groups is used. Each group has its own value,
 * variable and component choice, and the groups not selected are ignored.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets a component of the specified vector.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a component of the specified vector.")]
    [Help("es", "Lee una componente del vector especificado.")]
    public sealed class GetVectorComponent : Function
    {
        /// <summary>
        /// Vector type enumerator.
        /// </summary>
        public enum VectorType
        {
            /// <summary>
            /// Unity saves _vectorType as the member's integer, so this order must stay fixed for
            /// saved blocks.
            /// </summary>
            Vector2,
            Vector3,
            Vector4
        }

        /// <summary>
        /// Vector2 value.
        /// </summary>
        [SerializeField]
        private Vector2 _vector2 = Vector2.zero;

        /// <summary>
        /// Vector2 value from memory.
        /// </summary>
        [SerializeField]
        private Variable _vector2Var = null;

        /// <summary>
        /// Vector2 component to get.
        /// </summary>
        [SerializeField]
        private Vector2Component _vector2Component = Vector2Component.X;

        /// <summary>
        /// Vector3 value.
        /// </summary>
        [SerializeField]
        private Vector3 _vector3 = Vector3.zero;
        
        /// <summary>
        /// Vector3 value from memory.
        /// </summary>
        [SerializeField]
        private Variable _vector3Var = null;

        /// <summary>
        /// Vector3 component to get.
        /// </summary>
        [SerializeField]
        private Vector3Component _vector3Component = Vector3Component.X;

        /// <summary>
        /// Vector4 value.
        /// </summary>
        [SerializeField]
        private Vector4 _vector4 = Vector4.zero;
        
        /// <summary>
        /// Vector4 value from memory.
        /// </summary>
        [SerializeField]
        private Variable _vector4Var = null;

        /// <summary>
        /// Vector4 component to get.
        /// </summary>
        [SerializeField]
        private Vector4Component _vector4Component = Vector4Component.X;

        /// <summary>
        /// Vector type to operate with.
        /// </summary>
        [SerializeField]
        private VectorType _vectorType = VectorType.Vector3;

        #region Function implementation
        /// <summary>
        /// Gets the vector component.
        /// </summary>
        protected override void OnExecute()
        {
            // Only the branch chosen by _vectorType reads its variable, so a variable wired to an
            // unused vector type is never evaluated.
            switch (_vectorType)
            {
            case GetVectorComponent.VectorType.Vector2:
                // The variable is read with _vector2 as the fallback value, and the component
                // switch then copies one of its fields.
                var vector2 = _vector2Var.GetValue(_vector2);
                switch (_vector2Component)
                {
                case Vector2Component.X:
                    _output.SetValue(vector2.x);
                    break;
                case Vector2Component.Y:
                    _output.SetValue(vector2.y);
                    break;
                }
                // Each inner break leaves only the inner switch; this one ends the Vector2 case of
                // the outer switch.
                break;
            case GetVectorComponent.VectorType.Vector3:
                // For example, with the vector (1, 2, 3) and _vector3Component set to Z, the
                // output receives 3.
                var vector3 = _vector3Var.GetValue(_vector3);
                switch (_vector3Component)
                {
                case Vector3Component.X:
                    _output.SetValue(vector3.x);
                    break;
                case Vector3Component.Y:
                    _output.SetValue(vector3.y);
                    break;
                case Vector3Component.Z:
                    _output.SetValue(vector3.z);
                    break;
                }
                break;
            case GetVectorComponent.VectorType.Vector4:
                // Vector4 is the only type with a W member. A component value not matched by any
                // case writes nothing.
                var vector4 = _vector4Var.GetValue(_vector4);
                switch (_vector4Component)
                {
                case Vector4Component.X:
                    _output.SetValue(vector4.x);
                    break;
                case Vector4Component.Y:
                    _output.SetValue(vector4.y);
                    break;
                case Vector4Component.Z:
                    _output.SetValue(vector4.z);
                    break;
                case Vector4Component.W:
                    _output.SetValue(vector4.w);
                    break;
                }
                break;
            // An unknown _vectorType leaves the output as it was.
            default:
                break;
            }
        }
        #endregion
    }
}
