/*
 * Scales a Transform's local scale over the action's duration toward one randomly chosen scale.
 * OnSetup captures the target and its start scale, then draws a random vector between min and max
 * to fix the end scale. Each OnExecute eases from that start to that end. OnSetup has to run first
 * because the cached _t1, _startScale and _endScale fields are what OnExecute reads.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Scales the specified object to a random scale.")]
    [Help("es", "Escala el objeto especificado hasta un tamaño aleatorio.")]
    public sealed class ScaleRandomly : TimeAction
    {
        [SerializeField] private Transform _target = null;
        [SerializeField] private Variable _targetVar = null;
        /// <summary>
        /// The default range keeps every axis positive, between 0.01 and 5.
        /// </summary>
        [SerializeField] private Vector3 _min = new Vector3(0.01f, 0.01f, 0.01f);
        [SerializeField] private Vector3 _max = new Vector3(5.0f, 5.0f, 5.0f);
        [SerializeField] private Variable _minVar = null;
        [SerializeField] private Variable _maxVar = null;
        [SerializeField] private bool _relative = false;
        [SerializeField] private EasingType _easingType = EasingType.Linear;
        [SerializeField] private AnimationCurve _easingCurve = null;
        [SerializeField] private Variable _easingCurveVar;

        private Transform _t1;
        private Vector3 _startScale;
        private Vector3 _endScale;

        #region Properties

        public Transform target
        {
            get { return _targetVar.GetComponent<Transform>(_target); }
        }

        public Vector3 min
        {
            get { return _minVar.GetValue(_min); }
        }

        public Vector3 max
        {
            get { return _maxVar.GetValue(_max); }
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

            _startScale = _t1.localScale;

            // A single random vector from RandomUtils.GetRandomVector3, bounded by min and max, is
            // drawn once per run.
            Vector3 v = RandomUtils.GetRandomVector3(this.min, this.max);

            // Relative mode adds the random vector to the current scale; for example, (1,1,1) with
            // random (0.2,-0.5,1) ends at (1.2,0.5,2). A negative min can therefore shrink an axis
            // or flip its sign.
            if (this.relative)
            {
                _endScale = _t1.localScale + v;
            }
            else
            {
                _endScale = v;
            }
        }

        protected override void OnExecute()
        {
            if (_t1 == null)
            {
                return;
            }

            // Every step eases between the same two scales fixed in setup.
            _t1.localScale = MathUtils.Ease(_startScale, _endScale, this.elapsedUnit, this.easingType, this.easingCurve);
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
