using System.Collections.Generic;

using UnityEngine.SceneManagement;

namespace GameFlow {

/// <summary>
/// Scene load event. It stores the loaded scene and the load mode passed in by the caller, which
/// may be Single or Additive.
/// </summary>
public sealed class SceneLoadEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>loadMode - Mode in which the scene was loaded..</summary>
    public LoadSceneMode loadMode;

    /// <summary>scene - Scene that the event involves.</summary>
    public Scene scene;

    /// <summary>Constructs a new SceneLoadEvent.</summary>
    public SceneLoadEvent(Scene scene, LoadSceneMode loadMode) {
        this.scene    = scene;
        this.loadMode = loadMode;
    }

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class SceneLoadEvent

} // namespace GameFlow
