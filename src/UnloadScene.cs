/*
 * An action that starts asynchronous unloading of a scene picked either by index or by name, each
 * read through its own Variable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow
{
	[Help("en", "Unloads the scene with the specified name or order number.")]
	[Help("es", "Elimina (de la memoria) la escena con el nombre o número de orden especificado.")]
	[AddComponentMenu("")]
	public sealed class UnloadScene : Action
	{
		public enum Specifier
		{
			Index,
			Name
		}

		[SerializeField] Specifier _specifier;

		[SerializeField] int _scene = 0; // scene index
		[SerializeField] Variable _sceneVar; // scene index

		[SerializeField] string _sceneName; // scene name
		[SerializeField] Variable _sceneNameVar; // scene name

		protected override void OnExecute()
		{
			// Only the branch for the chosen specifier reads its Variable; the other pair of
			// fields is ignored.
			switch (_specifier)
			{
			case Specifier.Index:
				int s = _sceneVar.GetValue (_scene);
				// A negative index counts back from SceneManager.sceneCount: with 3 scenes, -1
				// becomes 2 and -3 becomes 0.
				if (s < 0) s = SceneManager.sceneCount + s; // add negative index to unload in reverse order
				// UnloadSceneAsync only starts the unload; this action does not wait for it to
				// complete.
				SceneManager.UnloadSceneAsync (s);
				break;
			case Specifier.Name:
				string n = _sceneNameVar.GetValue (_sceneName);
				SceneManager.UnloadSceneAsync (n);
				break;
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
