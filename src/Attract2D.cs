/*
 * Pulls a Rigidbody2D toward a point: either a Transform's position, read on each execution, or a
 * fixed Vector2. Attraction only acts between minDistance and maxDistance. At or beyond the
 * maximum nothing happens, and at or inside the minimum velocity is cleared. In between, a pull
 * toward the point is added, optionally weakened in proportion to distance. The properties read
 * their Variables on every access.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Attracts the specified target Rigidbody2D towards the indicated point.")]
    [Help("es", "Atrae el Rigidbody2D objetivo especificado hacia el punto indicado.")]
    [AddComponentMenu("")]
    public sealed class Attract2D : Action
    {
        [SerializeField] private Rigidbody2D _target = null;
        [SerializeField] private Variable _targetVar = null;

        public enum PointType { Transform, Position }
        [SerializeField] private PointType _pointType = PointType.Transform;
        [SerializeField] private Transform _pointTransform = null;
        [SerializeField] private Variable _pointTransformVar = null;
        [SerializeField] private Vector2 _point = Vector2.zero;
        [SerializeField] private Variable _pointVar = null;

        [SerializeField] private float _acceleration = 10f;
        [SerializeField] private Variable _accelerationVar = null;

        [SerializeField] private bool _attenuated = false;
        [SerializeField] private Variable _attenuatedVar = null;

        [SerializeField] private float _minDistance = 0.1f;
        [SerializeField] private Variable _minDistanceVar = null;

        [SerializeField] private float _maxDistance = 100f;
        [SerializeField] private Variable _maxDistanceVar = null;

        public Rigidbody2D target
        {
            get
            {
                return _targetVar.GetComponent(_target);
            }
        }

        public Transform pointTransform
        {
            get
            {
                return _pointTransformVar.GetComponent(_pointTransform);
            }
        }

        public Vector2 point
        {
            get
            {
                return _pointVar.GetValue(_point);
            }
        }

        public float acceleration
        {
            get
            {
                return _accelerationVar.GetValue(_acceleration);
            }
        }

        public bool attenuated
        {
            get
            {
                return _attenuatedVar.GetValue(_attenuated);
            }
        }

        public float minDistance
        {
            get
            {
                return _minDistanceVar.GetValue(_minDistance);
            }
        }

        public float maxDistance
        {
            get
            {
                return _maxDistanceVar.GetValue(_maxDistance);
            }
        }

        protected override void OnExecute()
        {
            switch (_pointType)
            {
                case PointType.Transform:
                    var t = pointTransform;

                    if (t != null)
                    {
                        // The Transform's position is a Vector3; converting it to Vector2 drops
                        // its z component.
                        Execute(target, t.position, minDistance, maxDistance, acceleration, attenuated);
                    }
                    break;

                case PointType.Position:
                    Execute(target, point, minDistance, maxDistance, acceleration, attenuated);
                    break;
            }
        }

        public static void Execute(Rigidbody2D target,
            Vector2 point,
            float minDistance,
            float maxDistance,
            float acceleration,
            bool attenuated)
        {
            if (target == null)
            {
                return;
            }

            float distance = Vector2.Distance(point, target.position);

            // The maximum is checked first. If minDistance is not below maxDistance, every body in
            // range is stopped and none is pulled.
            if (distance >= maxDistance)
            {
                return;
            }

            if (distance <= minDistance)
            {
                // Only linear velocity is cleared, so the body halts near the point but keeps any
                // spin.
                target.velocity = Vector2.zero;
                return;
            }

            // The offset is normalized, so the acceleration value alone sets the pull strength,
            // whatever the distance.
            var direction = (point - target.position).normalized;
            var force = direction * acceleration;

            if (attenuated)
            {
                // The upper bound equals the distance, so the clamp only lifts values under 0.0001
                // and avoids dividing by zero. With attenuation, acceleration 10 at distance 2
                // gives a pull of 5.
                distance = Mathf.Clamp(distance, 0.0001f, distance);
                force /= distance;
            }

            // Unlike the 3D version, ForceMode2D.Force divides by mass, so a body of mass 2 gains
            // half the acceleration of a body of mass 1.
            target.AddForce(force, ForceMode2D.Force);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
