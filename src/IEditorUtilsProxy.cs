using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Editor features that runtime code reaches through EditorUtils.
	/// </summary>
	public interface IEditorUtilsProxy
	{
		bool editorPaused { get; }
		void PauseEditor();
		void SelectGameObject(GameObject gameObject, bool ping);
	}
}
