using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {
    /// Gets the angle between two objects.
    [AddComponentMenu("")]
    [Help("en", "Gets the angle between two objects.")]
    [Help("es", "Obtiene el ángulo entre dos objetos.")]
    public sealed class GetAngle: Function {
    
        // *** Exposed properties.
    
        [SerializeField] private Transform _t1;
        /// <summary>
        /// When set, this variable supplies the first Transform instead of _t1.
        /// </summary>
        [SerializeField] private Variable _t1Var;
        /// <summary>
        /// When set, this variable replaces the serialized _direction.
        /// </summary>
        [SerializeField] private Variable _directionVar;
        [SerializeField] private Transform _t2;
        [SerializeField] private Variable _t2Var;
        /// <summary>
        /// Default axis; it is taken from the first Transform.
        /// </summary>
        [SerializeField] private Direction _direction = Direction.Forward;
    
        // *** Messages.
    
        protected override void OnReset() {
            _t1 = gameObject.GetComponent<Transform>();
        }
    
        protected override void OnExecute() {
            // Nothing is computed when there is no output to receive the result.
            if (_output == null)
                return;

            var t1 = _t1Var.GetComponent<Transform>(_t1);
            var t2 = _t2Var.GetComponent<Transform>(_t2);

            if (t1 == null || t2 == null)
                return;

            var direction = (Direction)_directionVar.GetValue(_direction);
            // The direction vector comes from t1, and the angle is measured from t1 toward t2.
            var directionVector = t1.GetDirection(direction);
            // Vector3.Angle returns unsigned degrees from 0 to 180; for example t2 straight ahead
            // of t1's forward gives 0 and straight behind gives 180.
            var angle = Vector3.Angle(t2.position - t1.position, directionVector);

            _output.SetValue(angle);
        }
    }
}
