/*
 * Relays Collision2D callbacks as the same CollisionEnterEvent, CollisionExitEvent and
 * CollisionStayEvent types the 3D relay uses, so global listeners of those types receive both. The
 * component attaches only when GetCollider2D(false) finds a collider. Each event goes to this
 * component's list for its type, then through DispatchToAll. An event fires only when its flag is
 * set and the component is enabled.
 */
namespace GameFlow
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Help("en", "Controls the collision events in this GameObject for 2D.")]
    [Help("es", "Controla los eventos de colisión en este GameObject para 2D.")]
    [AddComponentMenu("")]
    public sealed class CollisionController2D : EventController
    {
        [SerializeField] bool _collisionEnterEnabled = true;
        [SerializeField] bool _collisionExitEnabled = true;
        [SerializeField] bool _collisionStayEnabled = true;

        readonly List<IEventListener> onCollisionEnterListeners = new List<IEventListener>();
        readonly List<IEventListener> onCollisionExitListeners = new List<IEventListener>();
        readonly List<IEventListener> onCollisionStayListeners = new List<IEventListener>();

        public static new EventController AddController(GameObject gameObject)
        {
            var collider = gameObject.GetCollider2D(false);
            var isAplicable = (collider != null);
            // Returns null when the GameObject has no 2D collider; no controller is added then.
            return isAplicable ? AddController(gameObject, typeof(CollisionController2D), true) : null;
        }

        void Awake()
        {
            // A disabled component stays disabled; an enabled one stays enabled only if at least
            // one flag is set. Example: all three flags false turns an enabled component off.
            enabled = enabled && (_collisionEnterEnabled || _collisionExitEnabled || _collisionStayEnabled);
        }

        /// <summary>
        /// Listener lists belong to each component; any other event type is ignored.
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

        void OnCollisionEnter2D(Collision2D collision)
        {
            // Unity delivers 2D collision messages to disabled components too, so the enabled test
            // is required here.
            if (enabled && _collisionEnterEnabled)
            {
                var evt = new CollisionEnterEvent();
                InitCollisionEvent(evt, collision);

                evt.DispatchTo(onCollisionEnterListeners);
                evt.DispatchToAll();
            }
        }

        void OnCollisionExit2D(Collision2D collision)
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
        /// Unity calls this on each physics step while contact lasts.
        /// </summary>
        void OnCollisionStay2D(Collision2D collision)
        {
            if (enabled && _collisionStayEnabled)
            {
                var evt = new CollisionStayEvent();
                InitCollisionEvent(evt, collision);

                evt.DispatchTo(onCollisionStayListeners);
                evt.DispatchToAll();
            }
        }

        void InitCollisionEvent(CollisionEvent ce, Collision2D collision)
        {
            // Filled the same way as in the 3D relay, so listeners can treat both alike.
            ce.source = gameObject;
            ce.other = collision.gameObject;
            // 2D contacts are Vector2. When none are reported, Vector2.zero is used, and only the
            // first contact counts.
            ce.contactPoint = (collision.contacts.Length > 0) ? collision.contacts[0].point : Vector2.zero;
            ce.relativeVelocity = collision.relativeVelocity;
        }
    }
}
