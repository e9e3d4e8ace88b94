/*
 * Forwards editor pause and selection requests to an assigned proxy. With none assigned,
 * editorPaused is false and the calls do nothing.
 */
using UnityEngine;

namespace GameFlow
{
	public static class EditorUtils
	{
		public static IEditorUtilsProxy proxy;

		public static bool editorPaused { get { return proxy != null ? proxy.editorPaused : false; } }

		public static void PauseEditor()
		{
			if (proxy != null)
				proxy.PauseEditor();
		}

		public static void SelectGameObject(GameObject gameObject, bool ping = false)
		{
			if (proxy != null)
				proxy.SelectGameObject(gameObject, ping);
		}
	}
}
