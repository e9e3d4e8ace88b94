using UnityEngine;

namespace GameFlow {

/// <summary>
/// Shared source field for activation and deactivation events. It has no listener list of its own.
/// </summary>
public abstract class GameObjectEvent : GFEvent {
    /// <summary>source - The game object that the event involves.</summary>
    public GameObject source;

    protected GameObjectEvent() {
        // Do nothing.
    }
} // class GameObjectEvent

} // namespace GameFlow
