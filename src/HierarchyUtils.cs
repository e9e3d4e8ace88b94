using UnityEngine;

namespace GameFlow {
/// <summary>
/// Proxy used to provide the API "behind" Unity versions.
/// </summary>
public interface IHierarchyUtilsProxy {
#pragma warning disable 1591
	bool SelectionContains (GameObject go);
	bool SelectionContainsParentOf (GameObject go);
#pragma warning restore 1591
}

/// <summary>
/// Hierarchy utils.
/// </summary>
public static class HierarchyUtils {
	/// <summary>
	/// Proxy used to provide the API "behind" Unity versions.
	/// </summary>
	public static IHierarchyUtilsProxy proxy;

	/// <summary>
	/// Determines whether the specified game object is currently selected.
	/// </summary>
	/// <returns><c>true</c> if the specified game object is selected; otherwise, <c>false</c>.</returns>
	/// <param name="go">Go.</param>
	public static bool SelectionContains (GameObject go) {
		// Without a proxy, nothing counts as selected, so callers treat every object as
		// unselected.
		if (proxy != null) {
			return proxy.SelectionContains (go);
		}
		return false;
	}
  
	/// <summary>
	/// Determines whether the parent of the specified game object is currently selected.
	/// </summary>
	/// <returns><c>true</c> if the parent of the specified game object is selected; otherwise, <c>false</c>.</returns>
	/// <param name="go">Go.</param>
	public static bool SelectionContainsParentOf (GameObject go) {
		// Without a proxy, this always returns false.
		if (proxy != null) {
			return proxy.SelectionContainsParentOf (go);
		}
		return false;
	}
}
}
