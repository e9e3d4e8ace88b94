/*
 * This action rescales a Vector2 or Vector3 held in _variable to the length read from
 * _magnitudeVar while keeping its direction. Any other data type, or a null variable, leaves the
 * value unchanged.
 */
using UnityEngine;

namespace GameFlow
{
    // SetMagnitude _________________________________________________
    [Help("en", "Sets the magnitude of the specified length.")]
    [Help("es", "Modifica la magnitud del vector especificado.")]
    [AddComponentMenu("")]
    public sealed class SetMagnitude : Action
    {
        [SerializeField]
        private Variable _variable;

        [SerializeField]
        private float _magnitude;
        [SerializeField]
        private Variable _magnitudeVar;
        
        protected override void OnExecute()
        {
            if (_variable == null)
            {
                return;
            }

            DataType d = _variable.dataType;
            float m = _magnitudeVar.GetValue(_magnitude);

            switch (d)
            {
                case DataType.Vector2:
                    Vector2 v2 = _variable.vector2Value;
                    // The new vector is the normalized vector times m. For example, (3,4) with m =
                    // 10 becomes (0.6,0.8)·10 = (6,8). A zero vector stays zero, and a negative m
                    // reverses the direction.
                    _variable.vector2Value = v2.normalized * m;
                    break;
                case DataType.Vector3:
                    Vector3 v3 = _variable.vector3Value;
                    _variable.vector3Value = v3.normalized * m;
                    break;
            }
        }
    }
}
