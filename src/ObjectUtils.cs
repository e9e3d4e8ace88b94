using System;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Object utils.
/// </summary>
public static class ObjectUtils {
	/// <summary>
	/// Determines whether this object is hidden in Unity inspector.
	/// </summary>
	/// <returns><c>true</c>if the specified object is hidden in inspector; otherwise, <c>false</c>.</returns>
	/// <param name="o">Object.</param>
	public static bool IsHiddenInInspector(UnityEngine.Object o) {
		// Tests a single bit, so other hide flags do not affect the result.
		UnityEngine.HideFlags flags = o.hideFlags;
		return (flags & HideFlags.HideInInspector) != 0;
	}

	/// <summary>
	/// Determines whether this object is hidden in Unity hierarchy.
	/// </summary>
	/// <returns><c>true</c> if the specified object is hidden in Unity hierarchy; otherwise, <c>false</c>.</returns>
	/// <param name="o">Object.</param>
	public static bool IsHiddenInHierarchy(UnityEngine.Object o) {
		return (o.hideFlags & UnityEngine.HideFlags.HideInHierarchy) != 0;
	}

	/// <summary>
	/// Determines whether this object is editable.
	/// </summary>
	/// <returns><c>true</c> if the specified object is editable; otherwise, <c>false</c>.</returns>
	/// <param name="o">Object.</param>
	public static bool IsEditable(UnityEngine.Object o) {
		UnityEngine.HideFlags flags = o.hideFlags;
		return (flags & HideFlags.NotEditable) == 0;
	}
		
	/// <summary>
	/// Makes this object hidden in Unity inspector.
	/// </summary>
	/// <param name="o">Object.</param>
	public static void HideInInspector (UnityEngine.Object o) {
		// Setting the inspector flag also hides the object in the hierarchy.
		o.hideFlags |= HideFlags.HideInInspector;
		// Can also hide it in Hierarchy
		o.hideFlags |= UnityEngine.HideFlags.HideInHierarchy;
	}

	/// <summary>
	/// Makes this object editable.
	/// </summary>
	/// <param name="o">Object.</param>
	public static void MakeEditable (UnityEngine.Object o) {
		o.hideFlags &= ~HideFlags.NotEditable;
	}

	/// <summary>
	/// Makes this object not editable.
	/// </summary>
	/// <param name="o">Object.</param>
	public static void MakeNotEditable (UnityEngine.Object o) {
		o.hideFlags |= HideFlags.NotEditable;
	}
}
}
