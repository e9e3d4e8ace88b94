/*
 * Turns the GameObject's enable and disable callbacks into activation and deactivation events
 * whose source is this GameObject. Listeners register per event type through AddListener. Each
 * event goes first to this component's own list for that type, then through DispatchToAll. Two
 * serialized flags gate the two events separately.
 */
namespace GameFlow
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Help("en", "Controls the activation events in this GameObject.")]
    [Help("es", "Controla los eventos de activación en este GameObject.")]
    [AddComponentMenu("")]
    public sealed class ActivationController : EventController
    {
        [SerializeField] bool _activateEnabled = true;
        [SerializeField] bool _deactivateEnabled = true;

        readonly List<IEventListener> onActivateListeners = new List<IEventListener>();
        readonly List<IEventListener> onDeactivateListeners = new List<IEventListener>();

        public static new EventController AddController(GameObject gameObject)
        {
            return AddController(gameObject, typeof(ActivationController), true);
        }

        void Awake()
        {
            // The rule is asymmetric. With _deactivateEnabled set, the component ends up enabled
            // even if it started disabled; with only _activateEnabled set, it keeps its current
            // state. Example: enabled false, activate true, deactivate true gives true; enabled
            // false, activate true, deactivate false gives false.
            enabled = (enabled && _activateEnabled) || _deactivateEnabled;
        }

        public override void AddListener(IEventListener listener, Type eventType)
        {
            // Types other than the two handled here are ignored without error.
            if (eventType == typeof(ActivationEvent))
            {
                onActivateListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(DeactivationEvent))
            {
                onDeactivateListeners.AddOnlyOnce(listener);
            }
        }

        public override void RemoveListener(IEventListener listener, Type eventType)
        {
            if (eventType == typeof(ActivationEvent))
            {
                onActivateListeners.Remove(listener);
            }
            else if (eventType == typeof(DeactivationEvent))
            {
                onDeactivateListeners.Remove(listener);
            }
        }

        void OnEnable()
        {
            if (_activateEnabled)
            {
                var evt = new ActivationEvent();

                evt.source = gameObject;
                evt.DispatchTo(onActivateListeners);
                evt.DispatchToAll();
            }
        }

        void OnDisable()
        {
            if (_deactivateEnabled)
            {
                var evt = new DeactivationEvent();

                evt.source = gameObject;
                evt.DispatchTo(onDeactivateListeners);
                evt.DispatchToAll();
            }
        }
    }
}
