using UnityEngine;

namespace GameFlow {
/// <summary>
/// GameFlow Plugin Static Class.
/// </summary>
public static class Plugin {

	/// <summary>
	/// Plugin name.
	/// </summary>
	public static string name="GameFlow";
	/// <summary>
	/// Kept in step with _versionInt, which is computed once from this string at type
	/// initialisation.
	/// </summary>
	private static string _version="1.2.5";
	private static int _versionInt = VersionUtils.VersionStringToInt(_version);

	/// <summary>
	/// Plugin version.
	/// </summary>
	public static string version {
		get {
			return _version;
		}
	}

	/// <summary>
	/// Plugin version as an integer.
	/// </summary>
	public static int versionInt {
		get {
			return _versionInt;
		}
	}

	private static GameObject _gameObject;

	/// <summary>
	/// Control game object. This is an object in which GameFlow creates static components. Do not destroy it.
	/// </summary>
	public static GameObject controlGameObject {
		get {
			// Outside Play mode this returns null, so editor code never creates the hidden object.
			if (!Application.isPlaying) {
				return null;
			}

			if (_gameObject == null) {
				_gameObject = new GameObject ("[GameFlow]");
				// Hidden from the hierarchy and kept across scene loads, so it is created once per
				// play session unless destroyed.
				_gameObject.hideFlags = HideFlags.HideInHierarchy;
				GameObject.DontDestroyOnLoad (_gameObject);
			}

			return _gameObject;
		}
	}
}
}
