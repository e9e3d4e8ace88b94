using System;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Proxy used to provide the API "behind" Unity versions.
/// </summary>
public interface IGameObjectProxy {
#pragma warning disable 1591
	/// <summary>
	/// onlyOnce true returns any existing component of type T instead of adding another.
	/// </summary>
	T AddComponent<T> (GameObject gameObject, bool onlyOnce)
		where T: UnityEngine.Component;
#pragma warning restore 1591
}

/// <summary>
/// GameObject extensions.
/// </summary>
public static class GameObjectExt {
	/// <summary>
	/// Proxy used to provide the API "behind" Unity versions.
	/// </summary>
	public static IGameObjectProxy proxy;

	/// <summary>
	/// Returns the GameFlow component (<see cref="GameFlow.GameϜlow"/>) attached to this game object.
	/// Adds one if there is no such a component.
	/// </summary>
	/// <returns>The GameFlow component.</returns>
	/// <param name="gameObject">Game object.</param>
	public static GFBehaviour GetGameFlow(this GameObject gameObject) {
		GFBehaviour gameFlow;
		gameFlow = gameObject.GetComponent<GFBehaviour> ();
		if (gameFlow == null) {
			// Adds a GameϜlow only when no GFBehaviour of any subclass is present, so existing
			// subclasses are reused.
			gameFlow = gameObject.AddComponentOnlyOnce<GameϜlow> ();
		}
		return gameFlow;
	}

	/// <summary>
	/// Adds a new component of the specified type.
	/// If there is already a component of the specified type it returns it instead 
	/// and doesn't add anything to the hierarchy.
	/// </summary>
	/// <returns>The component.</returns>
	/// <param name="gameObject">Game object.</param>
	/// <typeparam name="T">Type of the component to add.</typeparam>
	public static T AddComponentOnlyOnce<T>(this GameObject gameObject) where T: UnityEngine.Component {
		if (gameObject == null) {
			return null;
		}
		// When a proxy is set, it handles the call entirely and the local lookup below is skipped.
		if (proxy!=null) {
			return proxy.AddComponent<T> (gameObject, true);
		}
		T t;
		t = gameObject.GetComponent<T> ();
		if (t != null) {
			return t;
		}
		return gameObject.AddComponent<T> ();
	}

	/// <summary>
	/// Adds a new component of the specified type with undo.
	/// It should always add a new component, unless the specified game object already has one of this type.
	/// </summary>
	/// <returns>The component.</returns>
	/// <param name="gameObject">Game object.</param>
	/// <typeparam name="T">Type of the component to add.</typeparam>
	public static T AddComponentWithUndo<T>(this GameObject gameObject) where T: Component {
		if (gameObject == null) {
			return null;
		}
		if (proxy!=null) {
			return proxy.AddComponent<T> (gameObject, false);
		}
		// Without a proxy this adds the component unconditionally and records no undo.
		return gameObject.AddComponent<T> ();
	}

	/// <summary>
	/// Hide GameFlow components in editor.
	/// A component is considered to be "GameFlow" if it implements the <see cref="GameFlow.IHidden"/> interface.
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	public static void HideComponents(this GameObject gameObject) {
		if (!Application.isEditor) {
			return;
		}
		if (gameObject == null || !Application.isEditor) {
			return;
		}
		Component[] components = gameObject.GetComponents<Component>();
		foreach (Component component in components) {
			if (component is IHidden) {
				// This also sets HideInHierarchy, as ObjectUtils.HideInInspector sets both flags.
				ObjectUtils.HideInInspector (component);
			}
		}
	}

	/// <summary>
	/// Gets the collider of the specified type.
	/// </summary>
	/// <returns>The collider.</returns>
	/// <param name="gameObject">Game object.</param>
	/// <param name="isTrigger">If set to <c>true</c> gets trigger collider.</param>
	public static Collider GetCollider(this GameObject gameObject, bool isTrigger) {
		if (gameObject == null) {
			return null;
		}
		Collider[] colliders = gameObject.GetComponents<Collider> ();
		for (int i = 0; i < colliders.Length; i++) {
			// Returns the first collider whose trigger flag matches, in component order.
			if (colliders[i].isTrigger == isTrigger) {
				return colliders[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Gets the 2D collider of the specified type.
	/// </summary>
	/// <returns>The collider.</returns>
	/// <param name="gameObject">Game object.</param>
	/// <param name="isTrigger">If set to <c>true</c> gets trigger collider.</param>
	public static Collider2D GetCollider2D(this GameObject gameObject, bool isTrigger) {
		if (gameObject == null) {
			return null;
		}
		Collider2D[] colliders = gameObject.GetComponents<Collider2D> ();
		for (int i = 0; i < colliders.Length; i++) {
			if (colliders[i].isTrigger == isTrigger) {
				return colliders[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Sets this game object's parent. 
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	/// <param name="parent">Parent game object.</param>
	public static void SetParent(this GameObject gameObject, GameObject parent) {
		if (gameObject != null && parent != null) {
			gameObject.transform.parent = parent.transform;
		}
	}

	/// <summary>
	/// Returns this game object's parent.
	/// </summary>
	/// <returns>The parent game object.</returns>
	/// <param name="gameObject">Game object.</param>
	public static GameObject GetParent(this GameObject gameObject) {
		GameObject parentGameObject = null;
		if (gameObject != null) {
			Transform parentTransform = gameObject.transform.parent;
			if (parentTransform != null) {
				parentGameObject = parentTransform.gameObject;
			}
		}
		return parentGameObject;
	}

	/// <summary>
	/// Determines if this game object is hidden in Unity's hierarchy.
	/// </summary>
	/// <returns><c>true</c> if this game object is hidden in hierarchy; otherwise, <c>false</c>.</returns>
	/// <param name="gameObject">Game object.</param>
	public static bool IsHiddenInHierarchy(this GameObject gameObject) {
		return ObjectUtils.IsHiddenInHierarchy (gameObject);
	}

	/// <summary>
	/// Destroys all the game object's components that derive from the specified type.
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	/// <param name="type">Type.</param>
	public static void DestroyComponents(this GameObject gameObject, Type type) {
		// Unlike the other helpers, a null gameObject is not checked here.
		Component[] components = gameObject.GetComponents (type);
		for (int i = 0; i < components.Length; i++) {
			if (components[i] == null) {
				continue;
			}
			// The true argument allows destroying assets as well, not just scene instances.
			UnityEngine.Object.DestroyImmediate (components[i], true);
		}
	}

	/// <summary>
	/// Destroys all children of the specified game object.
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	public static void DestroyChildren(this GameObject gameObject) {
		// The count is captured first and child 0 is taken each time, because destroying
		// immediately shifts the remaining children down.
		int count = gameObject.transform.childCount;
		for (int i = 0; i < count; i++) {
			Transform child = gameObject.transform.GetChild (0);
			if (child != null) {
				UnityEngine.Object.DestroyImmediate (child.gameObject, true);
			}
		}
	}

	/// <summary>
	/// Returns the path from this game object to the root of the GameObject hierarchy (the scene).
	/// For example, the string could be “ParentGameObject/ChildGameObject/ThisGameObject”.
	/// </summary>
	/// <returns>The path from game object</returns>
	/// <param name="gameObject">Game object.</param>
	public static string GetPath(this GameObject gameObject) {
		// Builds the path leaf first by prepending names, for example "Root/Mid/Leaf" for a depth
		// of three.
		Transform t = gameObject.transform;
		string res = t.name;
		while (t.parent != null) {
			t = t.parent;
			res = t.name + "/" + res;
		}
		return res;
	}
}
}
