/*
 * Turns 3D physics trigger callbacks on its GameObject into GameFlow trigger events. Listeners
 * register per event type into one of three lists; when Unity reports an enter, exit or stay
 * contact, the matching handler builds a fresh event carrying this object as source and the other
 * collider's object, sends it to that list and then to the global dispatch. Serialized flags
 * switch each kind off individually, and AddController attaches the component only when a collider
 * is found.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Controls the triggering events in this GameObject.
    /// </summary>
    [Help("en", "Controls the triggering events in this GameObject.")]
    [Help("es", "Controla los eventos de disparadores en este GameObject.")]
    [AddComponentMenu("")]
    public sealed class TriggerController : EventController
    {
        /// <summary>
        /// Serialized per-kind switches; with all three off, Awake disables the component.
        /// </summary>
        [SerializeField]
        bool _triggerEnterEnabled = true;
        [SerializeField]
        bool _triggerExitEnabled = true;
        [SerializeField]
        bool _triggerStayEnabled = true;
        
        /// <summary>
        /// These lists are not serialized, so registrations exist only at runtime.
        /// </summary>
        List<IEventListener> _enterListeners = new List<IEventListener>();
        List<IEventListener> _exitListeners = new List<IEventListener>();
        List<IEventListener> _stayListeners = new List<IEventListener>();
        
        /// <summary>
        /// Adds a TriggerController if collider exists
        /// </summary>
        /// <param name="gameObject">GameObject to verify and add the TriggerController.</param>
        /// <returns>Returns the new added TriggerController if a collider exists else returns null.</returns>
        public static EventController AddController(GameObject gameObject)
        {
            // GetCollider(true) decides eligibility; with no collider the method returns null and
            // nothing is added.
            Collider col = gameObject.GetCollider(true);
            bool colExists = (col != null);
            return (colExists ? EventController.AddController(gameObject, typeof(TriggerController)) : null);
        }

        void Awake()
        {
            // Stays enabled only if it was already enabled and at least one trigger event is on.
            enabled = (enabled && (_triggerEnterEnabled || _triggerExitEnabled || _triggerStayEnabled));
        }

	    public override void AddListener(IEventListener listener, System.Type eventType)
	    {
		    // Event types other than the three trigger events fall through every branch and are
		    // ignored without error.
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
        
        void OnTriggerEnter(Collider other)
        {
            // Unity sends trigger messages even to disabled behaviours, so enabled is checked
            // explicitly together with the per-kind flag.
            if (enabled && _triggerEnterEnabled)
            {
                TriggerEnterEvent te = new TriggerEnterEvent();
                InitEvent(te, other);
                te.DispatchTo(_enterListeners);
                // Listeners registered here receive the event before the global dispatch.
                te.DispatchToAll();
            }
        }
        
        void OnTriggerExit(Collider other)
        {
            if (enabled && _triggerExitEnabled)
            {
                TriggerExitEvent te = new TriggerExitEvent();
                InitEvent(te, other);
                te.DispatchTo(_exitListeners);
                te.DispatchToAll();
            }
        }
        
        void OnTriggerStay(Collider other)
        {
            if (enabled && _triggerStayEnabled)
            {
                TriggerStayEvent te = new TriggerStayEvent();
                InitEvent(te, other);
                te.DispatchTo(_stayListeners);
                te.DispatchToAll();
            }
        }
        
        void InitEvent(TriggerEvent te, Collider other)
        {
            te.source = gameObject;
            // The GameObject behind the other collider is stored, not the Collider component
            // itself.
            te.other = other.gameObject;
        }
    }
}
