/*
 * Pulls a Rigidbody toward a point: either a Transform's position, read on each execution, or a
 * fixed Vector3. Attraction only acts between minDistance and maxDistance. At or beyond the
 * maximum nothing happens, and at or inside the minimum the body's velocity is cleared. In
 * between, a steady pull toward the point is added, optionally weakened in proportion to distance.
 * The properties read their Variables on every access.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Attracts the specified target Rigidbody towards the indicated point.")]
    [Help("es", "Atrae el Rigidbody objetivo especificado hacia el punto indicado.")]
    [AddComponentMenu("")]
    public sealed class Attract : Action
    {
        [SerializeField] private Rigidbody _target = null;
        [SerializeField] private Variable _targetVar = null;

        public enum PointType { Transform, Position }
        [SerializeField] private PointType _pointType = PointType.Transform;
        [SerializeField] private Transform _pointTransform = null;
        [SerializeField] private Variable _pointTransformVar = null;
        [SerializeField] private Vector3 _point = Vector3.zero;
        [SerializeField] private Variable _pointVar = null;

        [SerializeField] private float _acceleration = 10f;
        [SerializeField] private Variable _accelerationVar = null;

        [SerializeField] private bool _attenuated = false;
        [SerializeField] private Variable _attenuatedVar = null;

        [SerializeField] private float _minDistance = 0.1f;
        [SerializeField] private Variable _minDistanceVar = null;

        [SerializeField] private float _maxDistance = 100f;
        [SerializeField] private Variable _maxDistanceVar = null;

        public Rigidbody target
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

        public Vector3 point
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
                    // A missing Transform skips the action entirely, whereas the Position branch
                    // always calls Execute.
                    var t = pointTransform;

                    if (t != null)
                    {
                        Execute(target, t.position, minDistance, maxDistance, acceleration, attenuated);
                    }
                    break;

                case PointType.Position:
                    Execute(target, point, minDistance, maxDistance, acceleration, attenuated);
                    break;
            }
        }

        public static void Execute(Rigidbody target,
            Vector3 point,
            float minDistance,
            float maxDistance,
            float acceleration,
            bool attenuated)
        {
            if (target == null)
            {
                return;
            }

            float distance = Vector3.Distance(point, target.position);

            // The maximum is tested first. If minDistance is not below maxDistance, any body in
            // range is stopped and none is pulled.
            if (distance >= maxDistance)
            {
                return;
            }

            if (distance <= minDistance)
            {
                // Only linear velocity is cleared, which halts the body near the point; angular
                // velocity is left as it is.
                target.velocity = Vector3.zero;
                return;
            }

            // Normalizing the offset means the acceleration value alone sets the pull strength,
            // whatever the distance.
            var direction = (point - target.position).normalized;
            var force = direction * acceleration;

            if (attenuated)
            {
                // The clamp's upper bound is the distance itself, so it only raises values below
                // 0.0001 and keeps the division finite. With attenuation, acceleration 10 at
                // distance 4 gives a pull of 2.5.
                distance = Mathf.Clamp(distance, 0.0001f, distance);
                force /= distance;
            }

            // ForceMode.Acceleration ignores the body's mass, so light and heavy bodies speed up
            // equally.
            target.AddForce(force, ForceMode.Acceleration);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
