/*
 * Blends one Transform toward another over the action's duration. Setup stores both transforms,
 * the channels chosen by the interpolation flags (position, rotation, scale) and the first
 * transform's starting pose. Setup finishes the action at once if either transform is missing.
 * Each execute step moves from that fixed start toward the second transform's current values by
 * the elapsed fraction, shaped by the easing settings.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Interpolates the specified Transform component to match another.")]
    [Help("es", "Interpola el componente Transform especificado hasta encajar con otro dado.")]
    [AddComponentMenu("")]
    public sealed class Interpolate : TimeAction
    {
        [UnityEngine.SerializeField]
        private Transform _target = null;

        [UnityEngine.SerializeField]
        private Variable _targetVar = null;

        [UnityEngine.SerializeField]
        private Transform _toTarget = null;

        [UnityEngine.SerializeField]
        private Variable _toTargetVar = null;

        [UnityEngine.SerializeField]
        private int _interpolation = 7;

        [UnityEngine.SerializeField]
        private Variable _interpolationVar = null;

        [UnityEngine.SerializeField]
        private EasingType _easingType = default(EasingType);

        [UnityEngine.SerializeField]
        private AnimationCurve _easingCurve = null;

        [UnityEngine.SerializeField]
        private Variable _easingCurveVar = null;

        private Transform _t1 = null;
        private Transform _t2 = null;
        private Vector3 _startPosition;
        private Quaternion _startRotation;
        private Vector3 _startScale;
        private bool _interpolatePosition;
        private bool _interpolateRotation;
        private bool _interpolateScale;

        // Getters and Setters.
        //
        public Transform target { get { return _targetVar.GetComponent<Transform>(_target);  /* > */ } }
        public Transform toTarget { get { return _toTargetVar.GetComponent<Transform>(_toTarget);  /* > */ } }
        /// <summary>
        /// Setting stores the flags and drops the Variable link, so a variable no longer overrides
        /// the assigned value.
        /// </summary>
        public Interpolation interpolation { get { return (Interpolation)_interpolationVar.GetValue(_interpolation);  /* > */ } set { _interpolation = (int)value; _interpolationVar = null; /* < */ } }
        public EasingType easingType { get { return _easingType;  /* > */ } set { _easingType = value;  /* < */ } }
        public AnimationCurve easingCurve { get { return _easingCurveVar.GetValue(_easingCurve);  /* > */ } }

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
            // The default easing curve is a straight line from (0,0) to (1,1).
            _easingCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f));
        }

        protected override void OnSetup()
        {
            _t1 = target;
            if(_t1 == null)
            {
                Finish();
                return;
            }

            _t2 = toTarget;
            if(_t2 == null)
            {
                Finish();
                return;
            }

            // The flags are tested bitwise, so any combination of position, rotation and scale can
            // be chosen.
            _interpolatePosition = ((interpolation & Interpolation.Position) != 0);
            _interpolateRotation = ((interpolation & Interpolation.Rotation) != 0);
            _interpolateScale = ((interpolation & Interpolation.Scale) != 0);
            // The start pose is captured once per setup; position and rotation are in world space
            // and scale is local.
            _startPosition = _t1.position;
            _startRotation = _t1.rotation;
            _startScale = _t1.localScale;
        }

        protected override void OnExecute()
        {
            // Covers steps that follow a setup which found a transform missing.
            if(_t1 == null || _t2 == null)
            {
                return;
            }

            AnimationCurve easingCurve = this.easingCurve;

            if(_interpolatePosition)
            {
                // The destination is read on every step, so a moving target is followed while the
                // start stays fixed.
                _t1.position = MathUtils.Ease(_startPosition, _t2.position, elapsedUnit, easingType, easingCurve);
            }

            if(_interpolateRotation)
            {
                // Rotation uses the eased fraction with Quaternion.Slerp instead of easing vector
                // components.
                float delta = MathUtils.EaseDelta(elapsedUnit, easingType, easingCurve);
                _t1.rotation = Quaternion.Slerp(_startRotation, _t2.rotation, delta);
            }
            
            if(_interpolateScale)
            {
                _t1.localScale = MathUtils.Ease(_startScale, _t2.localScale, elapsedUnit, easingType, easingCurve);
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
