/*
 * Turns 3D physics collision callbacks into enter, exit and stay events. Each event carries this
 * GameObject, the other GameObject, the first contact point and the relative velocity.
 * AddController attaches the component only when GetCollider(false) finds a collider. Listeners
 * are kept per event type, and each event goes first to this component's matching list, then
 * through DispatchToAll. An event fires only when its serialized flag is set and the component is
 * enabled.
 */
namespace GameFlow
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Help("en", "Controls the collision events in this GameObject.")]
    [Help("es", "Controla los eventos de colisión en este GameObject.")]
    [AddComponentMenu("")]
    public sealed class CollisionController : EventController
    {
        [SerializeField] bool _collisionEnterEnabled = true;
        [SerializeField] bool _collisionExitEnabled = true;
        [SerializeField] bool _collisionStayEnabled = true;

        readonly List<IEventListener> onCollisionEnterListeners = new List<IEventListener>();
        readonly List<IEventListener> onCollisionExitListeners = new List<IEventListener>();
        readonly List<IEventListener> onCollisionStayListeners = new List<IEventListener>();

        /// <summary>
        /// Returns null instead of a controller when no collider is found, so callers must check
        /// the result.
        /// </summary>
        public static new EventController AddController(GameObject gameObject)
        {
            var collider = gameObject.GetCollider(false);
            var isAplicable = (collider != null);
            return isAplicable ? AddController(gameObject, typeof(CollisionController), true) : null;
        }

        void Awake()
        {
            // Stays enabled if any collision event is wanted; no flag can make it
            // enabled when it started disabled.
            enabled = enabled && (_collisionEnterEnabled || _collisionExitEnabled || _collisionStayEnabled);
        }

        /// <summary>
        /// Types other than the three collision events are ignored.
        /// </summary>
        public override void AddListener(IEventListener listener, Type eventType)
        {
            if (eventType == typeof(CollisionEnterEvent))
            {
                onCollisionEnterListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(CollisionExitEvent))
            {
                onCollisionExitListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(CollisionStayEvent))
            {
                onCollisionStayListeners.AddOnlyOnce(listener);
            }
        }

        /// <summary>
        /// Removing a listener that was never added leaves the list unchanged.
        /// </summary>
        public override void RemoveListener(IEventListener listener, Type eventType)
        {
            if (eventType == typeof(CollisionEnterEvent))
            {
                onCollisionEnterListeners.Remove(listener);
            }
            else if (eventType == typeof(CollisionExitEvent))
            {
                onCollisionExitListeners.Remove(listener);
            }
            else if (eventType == typeof(CollisionStayEvent))
            {
                onCollisionStayListeners.Remove(listener);
            }
        }

        void OnCollisionEnter(Collision collision)
        {
            // Unity sends collision callbacks even to disabled components, so enabled is tested
            // here as well as in Awake.
            if (enabled && _collisionEnterEnabled)
            {
                var evt = new CollisionEnterEvent();
                InitCollisionEvent(evt, collision);

                evt.DispatchTo(onCollisionEnterListeners);
                evt.DispatchToAll();
            }
        }

        void OnCollisionExit(Collision collision)
        {
            if (enabled && _collisionExitEnabled)
            {
                var evt = new CollisionExitEvent();
                InitCollisionEvent(evt, collision);

                evt.DispatchTo(onCollisionExitListeners);
                evt.DispatchToAll();
            }
        }

        /// <summary>
        /// Unity calls this on each physics step while the bodies touch, so a new event is built
        /// each time.
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            if (enabled && _collisionStayEnabled)
            {
                var evt = new CollisionStayEvent();
                InitCollisionEvent(evt, collision);

                evt.DispatchTo(onCollisionStayListeners);
                evt.DispatchToAll();
            }
        }

        /// <summary>
        /// Shared by all three callbacks, so every collision event carries the same fields.
        /// </summary>
        void InitCollisionEvent(CollisionEvent ce, Collision collision)
        {
            ce.source = gameObject;
            ce.other = collision.gameObject;
            // A collision can report no contacts, in which case the zero vector is used. Only the
            // first contact is kept.
            ce.contactPoint = (collision.contacts.Length > 0) ? collision.contacts[0].point : Vector3.zero;
            ce.relativeVelocity = collision.relativeVelocity;
        }
    }
}
