using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Base collision data. The source, other, contactPoint and relativeVelocity fields are filled in
/// by the caller. The static list here is hidden by the list declared in each subclass.
/// </summary>
public abstract class CollisionEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>source - The game object that the event involves.</summary>
    public GameObject source;

    /// <summary>other - The object that collided with the source.</summary>
    public GameObject other;

    /// <summary>contactPoint - Point of contact between the colliders.</summary>
    public Vector3 contactPoint;

    /// <summary>relativeVelocity - Relative linear velocity of the two colliding objects, in metres per second.</summary>
    public Vector3 relativeVelocity;

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class CollisionEvent

} // namespace GameFlow
