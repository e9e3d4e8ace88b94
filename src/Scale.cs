/*
 * Scales a Transform's local scale over the action's duration toward either a fixed vector or
 * another Transform's local scale. OnSetup captures the target and its start scale, and either
 * computes the end scale or captures the destination Transform. Each OnExecute then eases from the
 * start toward that end using elapsedUnit, the easing type and the curve. OnSetup has to run first
 * because OnExecute reads only the cached _t1, _t2, _startScale and _endScale fields.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Scales the specified object to match the given target scale.")]
    [Help("es", "Escala el objeto especificado hasta que alcance la escala indicada.")]
    public sealed class Scale : TimeAction
    {
        public enum TargetType { Vector3, Transform };

        [SerializeField] private Transform _target = null;
        [SerializeField] private Variable _targetVar = null;
        [SerializeField] private Transform _toTarget = null;
        [SerializeField] private Variable _toTargetVar = null;
        [SerializeField] private TargetType _scaleTargetType = TargetType.Vector3;
        /// <summary>
        /// By default the target scale is unit size on every axis.
        /// </summary>
        [SerializeField] private Vector3 _toScale = new Vector3(1.0f, 1.0f, 1.0f);
        [SerializeField] private Variable _toScaleVar = null;
        [SerializeField] private bool _relative = false;
        [SerializeField] private EasingType _easingType = EasingType.Linear;
        [SerializeField] private AnimationCurve _easingCurve = null;
        [SerializeField] private Variable _easingCurveVar = null;

        private Transform _t1;
        private Transform _t2;
        private Vector3 _startScale;
        private Vector3 _endScale;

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
        }

        public AnimationCurve easingCurve
        {
            get { return _easingCurveVar.GetValue(_easingCurve); }
        }

        #endregion

        protected override void OnReset()
        {
            // Editor defaults: the target is this GameObject's own Transform, and the curve is a
            // straight line from (0,0) to (1,1).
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

            // localScale is relative to the parent, so the tween works in the parent's space
            // rather than in world size.
            _startScale = _t1.localScale;

            switch (_scaleTargetType)
            {
                case TargetType.Vector3:
                    _endScale = _toScaleVar.GetValue(_toScale);

                    // Relative mode adds the given vector to the current scale; for example,
                    // current (1,1,1) plus (0.5,0,0) ends at (1.5,1,1).
                    if (relative)
                    {
                        _endScale += _t1.localScale;
                    }
                    break;
                case TargetType.Transform:
                    // In Transform mode only the destination is captured, and _toScale, _relative
                    // and _endScale are not used.
                    _t2 = this.toTarget;
                    break;
                default:
                    break;
            }
        }

        protected override void OnExecute()
        {
            if (_t1 == null)
            {
                return;
            }

            switch (_scaleTargetType)
            {
                case TargetType.Vector3:
                    // MathUtils.Ease blends the start and end scales using elapsedUnit and the
                    // easing type or curve.
                    _t1.localScale = MathUtils.Ease(_startScale, _endScale, this.elapsedUnit, this.easingType, this.easingCurve);
                    break;
                case TargetType.Transform:
                    // The destination's local scale is read live on every step, so changes to it
                    // are followed. When there is no destination, the object keeps its scale.
                    if (_t2 != null)
                    {
                        _t1.localScale = MathUtils.Ease(_startScale, _t2.localScale, this.elapsedUnit, this.easingType, this.easingCurve);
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
