/*
 * Holds a Transform at the pose it had when the action was set up, for the action's duration.
 * OnSetup resolves the target and records its world position, world rotation and local scale.
 * OnExecute writes back whichever of those three the flags select, each time it runs. The flags
 * are read through their variables on every call, so they can change while the freeze is active.
 */
using System;
using UnityEngine;

namespace GameFlow {

    /// Freezes the specified Transform component during the specified time.
    [AddComponentMenu("")]
    [Help("en", "Freezes the specified Transform component during the specified time.")]
    [Help("es", "Congela el componente Transform especificado durante el tiempo especificado.")]
    public sealed class Freeze: TimeAction {

        // *** Exposed properties.

        [SerializeField] private bool _freezePosition = true;
        [SerializeField] private bool _freezeRotation = true;
        /// <summary>
        /// Like the other two flags, this is only the fallback passed to its variable when read.
        /// </summary>
        [SerializeField] private bool _freezeScale = true;
        [SerializeField] private Transform _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Variable _freezePositionVar;
        [SerializeField] private Variable _freezeRotationVar;
        [SerializeField] private Variable _freezeScaleVar;

        /// Gets the target transform to manage.
        public Transform target { get { return (_targetVar.GetComponent<Transform>(_target)); } }

        /// Gets the value of the freezePosition.
        public Boolean freezePosition { get { return (_freezePositionVar.GetValue(_freezePosition)); } }

        /// Gets the value of the freezeRotation.
        public Boolean freezeRotation { get { return (_freezeRotationVar.GetValue(_freezeRotation)); } }

        /// Gets the value of the freezeScale.
        public Boolean freezeScale { get { return (_freezeScaleVar.GetValue(_freezeScale)); } }

        // *** Auxiliary properties.

        private Transform _transform;

        /// <summary>
        /// Set only in OnSetup. If no target was found they stay unset, and OnExecute skips its
        /// writes.
        /// </summary>
        private Vector3 startPosition;
        private Quaternion startRotation;
        private Vector3 startScale;

        // *** Messages.

        protected override void OnReset() {
            // Defaults the target to this GameObject's own Transform when the component is reset.
            _target = gameObject.GetComponent<Transform>();
        }

        protected override void OnSetup() {
            // Resolved once, so the same Transform is restored for the whole duration even if
            // _targetVar changes later.
            _transform = target;

            if (_transform == null) {
                // With no target, the action ends at once instead of running for its time.
                Finish();
                return;
            }

            startPosition = _transform.position;
            startRotation = _transform.rotation;
            // Scale is captured as localScale while position and rotation are world values,
            // matching what OnExecute restores.
            startScale= _transform.localScale;
        }

        /// <summary>
        /// Overwrites the selected components on every execution, undoing any movement applied
        /// since the last call.
        /// </summary>
        protected override void OnExecute() {
            if (_transform == null)
                return;

            if (freezePosition)
                _transform.position = startPosition;

            if (freezeRotation)
                _transform.rotation = startRotation;

            if (freezeScale)
                _transform.localScale = startScale;
        }

        // *** Delegate methods.

        protected override void OnDelegate() {
            // Delegation ends this action through Skip rather than running the freeze.
            Skip();
        }

    }

}
