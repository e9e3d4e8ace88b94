/*
 * Switches an Animator on layer 0 to a named state with a cross-fade, unless that state is already
 * current and no restart was asked for. The public properties resolve the target, state name,
 * transition duration and restart flag through their Variables. OnExecute passes the resolved
 * values to the static Execute.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Changes the state of the specified Animator.")]
    [Help("es", "Cambia el estado del Animator especificado.")]
    public sealed class SetAnimatorState : Action
    {
        [SerializeField]
        private Animator _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private string _state;
        [SerializeField]
        private Variable _stateVar;
        [SerializeField]
        private float _transitionDuration = default(float);
        [SerializeField]
        private Variable _transitionDurationVar;
        [SerializeField]
        private bool _restart = false;
        [SerializeField]
        private Variable _restartVar;

        public Animator animator { get { return _targetVar.GetComponent<Animator>(_target); } }
        public string state { get { return _stateVar.GetValue(_state); } }
        public float transitionDuration { get { return _transitionDurationVar.GetValue(_transitionDuration); } }
        public bool restart { get { return _restartVar.GetValue(_restart); } }

        protected override void OnExecute()
        {
            Execute(animator, state, transitionDuration, restart);
        }

        public static void Execute(Animator animator, string state, float transitionDuration, bool restart)
        {
            if (animator == null)
            {
                return;
            }
            // Example: with "Run" already current on layer 0 and restart false, nothing happens;
            // with restart true, Run fades in again from its start.
            if (restart == false)
            {
                if (animator.GetCurrentAnimatorStateInfo(layerIndex: 0).IsName(state))
                {
                    return;
                }
            }
            // Layer 0 and normalized time 0 start the state from the beginning; the transition
            // duration is normalized, not in seconds.
            animator.CrossFade(state, transitionDuration, 0, 0f);
        }
    }
}
