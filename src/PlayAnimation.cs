/*
 * Starts playback on either a legacy Animation component or an Animator, chosen by _targetType.
 * Each target has its own serialized fields, with a Variable override for most of them. OnExecute
 * reads the values for the chosen branch and hands them to one of two static Execute overloads.
 * Those overloads can also be called directly.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Starts the playback of the specified animation (Animation or Animator).")]
    [Help("es", "Comienza a reproducir la animación (Animation o Animator) especificada.")]
    [AddComponentMenu("")]
    public sealed class PlayAnimation : Action
    {
        /// <summary>
        /// Selects which group of fields is used; the fields of the other group are ignored.
        /// </summary>
        public enum TargetType
        {
            Animation,
            Animator
        }

        private const float DEFAULT_SPEED = 1;
        private const float DEFAULT_TRANSITION_DURATION = 0;

        [SerializeField]
        private TargetType      _targetType;

        #region Animation

        [SerializeField]
        private Animation       _anim;

        [SerializeField]
        private Variable        _animVar;

        [SerializeField]
        private WrapMode        _wrapMode;

        [SerializeField]
        private float           _speed = DEFAULT_SPEED;

        [SerializeField]
        private Variable        _speedVar;

        [SerializeField]
        private AnimationClip   _clip;

        [SerializeField]
        private Variable        _clipVar;

        [SerializeField]
        private string          _clipName = "";

        [SerializeField]
        private int             _clipIndex;

        #endregion

        #region Animator

        [SerializeField]
        private Animator       _animator;

        [SerializeField]
        private Variable       _animatorVar;

        [SerializeField]
        private string         _stateName = "";

        [SerializeField]
        private Variable       _stateNameVar;

        [SerializeField]
        private float          _transitionDuration = DEFAULT_TRANSITION_DURATION;

        [SerializeField]
        private Variable       _transitionDurationVar;

        [SerializeField]
        private bool           _restart = false;

        [SerializeField]
        private Variable       _restartVar;

        #endregion

        public Animation target { get { return _animVar.GetComponent<Animation>(_anim); } }
        public AnimationClip clip { get { return _clipVar.GetValue(_clip) as AnimationClip; } }
        public Animator animator { get { return _animatorVar.GetComponent<Animator>(_animator); } }
        public string state { get { return _stateNameVar.GetValue(_stateName); } }
        public float transitionDuration { get { return _transitionDurationVar.GetValue(_transitionDuration); } }
        public bool restart { get { return _restartVar.GetValue(_restart); } }

        protected override void OnExecute()
        {
            switch (_targetType)
            {
                // Speed is read inline; wrap mode has no variable override. _clipName and
                // _clipIndex are not used by this method.
                case TargetType.Animation: Execute(target, clip, _wrapMode, _speedVar.GetValue(_speed)); break;
                case TargetType.Animator: Execute(animator, state, transitionDuration, restart); break;
            }
        }

        /// <summary>
        /// Does nothing without both an Animation and a clip. The clip is played by name, so it
        /// must be among the clips the Animation knows under that name.
        /// </summary>
        public static void Execute(Animation animation, AnimationClip clip, WrapMode wrapMode, float speed)
        {
            if (animation == null) return;
            if (clip == null) return;

            // Speed and wrap mode are set before Play, so the new playback starts with them.
            animation.SetAnimationSpeed(speed);
            animation.wrapMode = wrapMode;
            animation.Play(clip.name);
        }

        /// <summary>
        /// A null Animator is ignored.
        /// </summary>
        public static void Execute(Animator animator, string state, float transitionDuration, bool restart)
        {
            if (animator == null) return;

            if (!restart)
            {
                // Without restart, nothing happens if layer 0 is already in the named state. This
                // avoids cross-fading a state into itself.
                if (animator.GetCurrentAnimatorStateInfo(0).IsName(state)) return;
            }

            // Cross-fades on layer 0, starting the state at normalized time 0, over
            // transitionDuration.
            animator.CrossFade(state, transitionDuration, 0, 0f);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
