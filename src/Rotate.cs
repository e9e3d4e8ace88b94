/*
 * Turns a Transform over the action's duration toward either a fixed Euler rotation or another
 * Transform's current rotation. OnSetup captures the target, its start rotation and the end
 * rotation once. Each OnExecute then converts elapsedUnit into an eased factor and slerps from the
 * start toward the end. The cached _t1, _t2, _startRotation and _endRotation fields carry state
 * from setup into every execute step, so OnSetup has to run first.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Rotates the specified object to match the given target rotation.")]
    [Help("es", "Rota el objeto especificado hasta que alcance la rotación destino indicada.")]
    public sealed class Rotate : TimeAction
    {
        public enum TargetType { Vector3, Transform };

        [SerializeField] private Transform _target = null;
        [SerializeField] private Variable _targetVar = null;
        [SerializeField] private Transform _toTarget = null;
        [SerializeField] private Variable _toTargetVar = null;
        [SerializeField] private TargetType _rotationTargetType = TargetType.Vector3;
        [SerializeField] private Vector3 _toRotation = Vector3.zero;
        [SerializeField] private Variable _toRotationVar = null;
        [SerializeField] private bool _relative = false;
        [SerializeField] private EasingType _easingType = EasingType.Linear;
        [SerializeField] private AnimationCurve _easingCurve = null;
        [SerializeField] private Variable _easingCurveVar = null;

        /// <summary>
        /// These are resolved once in OnSetup, so later steps do not resolve the Variables again.
        /// </summary>
        private Transform _t1;
        private Transform _t2;
        private Quaternion _startRotation;
        private Quaternion _endRotation;

        #region Properties

        public Transform target
        {
            get { return _targetVar.GetComponent<Transform>(_target); }
        }

        public Transform toTarget
        {
            get { return _toTargetVar.GetComponent<Transform>(_toTarget); }
        }

        public bool relative
        {
            get { return _relative; }
        }

        public EasingType easingType
        {
            get { return _easingType; }
            set { _easingType = value; }
        }

        public AnimationCurve easingCurve
        {
            get { return _easingCurveVar.GetValue(_easingCurve); }
        }

        #endregion

        /// <summary>
        /// Editor defaults: the target is this GameObject's own Transform, and the curve is a
        /// straight line from (0,0) to (1,1).
        /// </summary>
        protected override void OnReset()
        {
            _target = this.gameObject.GetComponent<Transform>();
            _easingCurve = new AnimationCurve(
                new Keyframe(0.0f, 0.0f),
                new Keyframe(1.0f, 1.0f));
        }

        protected override void OnSetup()
        {
            _t1 = this.target;

            // Without a target the action finishes at once, and OnExecute also returns early
            // because _t1 stays null.
            if (_t1 == null)
            {
                Finish();
                return;
            }

            _t2 = this.toTarget;
            _startRotation = _t1.rotation;

            // In relative mode the Euler offset is multiplied after the current rotation, so it
            // turns about the object's own axes; for example, (0,90,0) adds a quarter turn about
            // its local up axis. In Transform mode this end rotation is computed but never used.
            if (relative)
            {
                _endRotation = _t1.rotation * Quaternion.Euler(_toRotationVar.GetValue(_toRotation));
            }
            else
            {
                _endRotation = Quaternion.Euler(_toRotationVar.GetValue(_toRotation));
            }
        }

        protected override void OnExecute()
        {
            if (_t1 == null)
            {
                return;
            }

            AnimationCurve curve = this.easingCurve;
            // d is the interpolation factor that EaseDelta derives from elapsedUnit, the easing
            // type and the curve.
            float d = MathUtils.EaseDelta(this.elapsedUnit, this.easingType, curve);

            switch (_rotationTargetType)
            {
                case TargetType.Vector3:
                    _t1.rotation = Quaternion.Slerp(_startRotation, _endRotation, d);
                    break;
                case TargetType.Transform:
                    // The destination's rotation is read live on every step, so a moving
                    // destination is followed. When there is no destination, the object is left
                    // unchanged.
                    if (_t2 != null)
                    {
                        _t1.rotation = Quaternion.Slerp(_startRotation, _t2.rotation, d);
                    }
                    break;
                default:
                    break;
            }
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
