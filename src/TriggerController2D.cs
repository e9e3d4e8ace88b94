/*
 * Does for 2D physics what the 3D trigger controller does: OnTriggerEnter2D, OnTriggerExit2D and
 * OnTriggerStay2D become the same TriggerEnterEvent, TriggerExitEvent and TriggerStayEvent types,
 * so listeners need not know which physics engine raised them. Listeners are kept in three runtime
 * lists keyed by event type, and each handler creates a new event with this object as source and
 * the other collider's object as other, then dispatches it to the matching list before the global
 * dispatch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Controls the triggering events in this GameObject for 2D.
    /// </summary>
    [Help("en", "Controls the triggering events in this GameObject for 2D.")]
    [Help("es", "Controla los eventos de disparadores en este GameObject para 2D.")]
    [AddComponentMenu("")]
    public sealed class TriggerController2D : EventController
    {
        /// <summary>
        /// Serialized per-kind switches checked on every callback; Awake turns the component off if
        /// all three are false.
        /// </summary>
        [SerializeField]
        bool _triggerEnterEnabled = true;
        [SerializeField]
        bool _triggerExitEnabled = true;
        [SerializeField]
        bool _triggerStayEnabled = true;
        
        /// <summary>
        /// Runtime-only registrations, one list per trigger kind.
        /// </summary>
        List<IEventListener> _enterListeners = new List<IEventListener>();
        List<IEventListener> _exitListeners = new List<IEventListener>();
        List<IEventListener> _stayListeners = new List<IEventListener>();
        
        /// <summary>
        /// Adds a TriggerController2D if collider exists
        /// </summary>
        /// <param name="gameObject">GameObject to verify and add the TriggerController2D.</param>
        /// <returns>Returns the new added TriggerController2D if a collider exists else returns null.</returns>
        public static EventController AddController(GameObject gameObject)
        {
            // Only a Collider2D found through GetCollider2D(true) qualifies; a GameObject with
            // only 3D colliders gets null here.
            Collider2D col = gameObject.GetCollider2D(true);
            bool colExists = (col != null);
            return (colExists ? EventController.AddController(gameObject, typeof(TriggerController2D)) : null);
        }

        void Awake()
        {
            // Stays enabled only if it was already enabled and at least one of the enter, exit
            // or stay flags is on.
            enabled = (enabled && (_triggerEnterEnabled || _triggerExitEnabled || _triggerStayEnabled));
        }

	    public override void AddListener(IEventListener listener, System.Type eventType)
	    {
		    // Routing compares exact types, so an unrelated or derived event type matches no
		    // branch and the listener is not stored.
		    if (eventType == typeof(TriggerEnterEvent))
            {
                _enterListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(TriggerExitEvent))
            {
                _exitListeners.AddOnlyOnce(listener);
            }
			else if (eventType == typeof(TriggerStayEvent))
			{
                _stayListeners.AddOnlyOnce(listener);
            }
	    }
	    
	    public override void RemoveListener(IEventListener listener, System.Type eventType)
	    {
		    // Removing a listener that is not in the list leaves it unchanged, since List.Remove
		    // just returns false.
		    if (eventType == typeof(TriggerEnterEvent))
            {
                _enterListeners.Remove(listener);
            }
            else if (eventType == typeof(TriggerExitEvent))
            {
                _exitListeners.Remove(listener);
            }
			else if (eventType == typeof(TriggerStayEvent))
			{
                _stayListeners.Remove(listener);
            }	    
        }
        
        void OnTriggerEnter2D(Collider2D other)
        {
            // The enabled test is needed because Unity delivers 2D trigger messages to disabled
            // behaviours too.
            if (enabled && _triggerEnterEnabled)
            {
                TriggerEnterEvent te = new TriggerEnterEvent();
                InitEvent(te, other);
                te.DispatchTo(_enterListeners);
                te.DispatchToAll();
            }
        }
        
        void OnTriggerExit2D(Collider2D other)
        {
            if (enabled && _triggerExitEnabled)
            {
                TriggerExitEvent te = new TriggerExitEvent();
                InitEvent(te, other);
                te.DispatchTo(_exitListeners);
                te.DispatchToAll();
            }
        }
        
        void OnTriggerStay2D(Collider2D other)
        {
            if (enabled && _triggerStayEnabled)
            {
                TriggerStayEvent te = new TriggerStayEvent();
                InitEvent(te, other);
                te.DispatchTo(_stayListeners);
                te.DispatchToAll();
            }
        }
        
        void InitEvent(TriggerEvent te, Collider2D other)
        {
            te.source = gameObject;
            // The event stores the touching GameObject, not the Collider2D component.
            te.other = other.gameObject;
        }
    }
}
