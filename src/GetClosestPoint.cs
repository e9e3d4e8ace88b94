/*
 * Finds the point on a Bounds box or a Collider closest to a query position and writes it to
 * _output. The query position comes either from a Transform's world position or from a Vector3,
 * chosen by _toType. _onType then picks the shape, and a missing transform or collider ends the
 * call without writing.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the closest point on the specified Bounds or Collider.")]
    [Help("es","Obtiene el punto más cercano en el Bounds o Collider especificado.")]
    [AddComponentMenu("")]
    public sealed class GetClosestPoint : Function
    {
        public enum ToType
        {
            Point,
            Transform
        }

        public enum OnType
        {
            Bounds,
            Collider
        }

        [SerializeField]
        private ToType _toType;

        [SerializeField]
        private Transform _transform;

        [SerializeField]
        private Variable _transformVar;

        [SerializeField]
        private Vector3 _point;

        [SerializeField]
        private Variable _pointVar;

        [SerializeField]
        private OnType _onType;

        [SerializeField]
        private Bounds _bounds;

        [SerializeField]
        private Variable _boundsVar;

        [SerializeField]
        private Collider _collider;

        [SerializeField]
        private Variable _colliderVar;

        protected override void OnExecute()
        {
            if(_output == null)
                return;

            // Stays at the origin if _toType matches neither case.
            Vector3 position = Vector3.zero;

            switch(_toType)
            {
            case ToType.Transform:
                Transform target = _transformVar.GetComponent<Transform>(_transform);
                if(target == null)
                    return;
                
                position = target.position;
                break;

            case ToType.Point:
                position = _pointVar.GetValue(_point);
                break;
            }

            Vector3 pos = Vector3.zero;

            switch(_onType)
            {
            case OnType.Bounds:
                // Bounds.ClosestPoint returns the query point unchanged when it lies inside the
                // box.
                pos = _boundsVar.GetValue(_bounds).ClosestPoint(position);
                break;

            case OnType.Collider:
                Collider col = _colliderVar.GetComponent<Collider>(_collider);
                if(col == null)
                    return;

                // A missing collider ends the call without output, like a missing transform above.
                pos = col.ClosestPoint(position);
                break;
            }

            _output.SetValue(pos);
        }
    }
}
