/*
 * Loads a scene chosen by build index or by name, each of which can come from a variable. The
 * scene either replaces the open scenes or is added to them, and loads synchronously or
 * asynchronously. PlayerPrefs are saved before the load. The asynchronous operation returned is
 * not stored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow
{
	[Help("en", "Loads the scene with the specified name or order number.")]
	[Help("es", "Carga la escena con el nombre o número de orden especificado.")]
	[AddComponentMenu("")]
	sealed public class LoadScene : Action
	{
		public enum Specifier
		{
			Index = 0,
			Name = 1
		}
		
		[SerializeField]
		Specifier
			_specifier;
		
		[SerializeField]
		int
			_scene;
		
		[SerializeField]
		Variable
			_sceneVar;
		
		[SerializeField]
		string
			_sceneName;
		
		[SerializeField]
		Variable
			_sceneNameVar;
		
		[SerializeField]
		bool
			_additive;
		
		[SerializeField]
		bool
			_asynchronous;
		
		protected override void OnExecute ()
		{
			// Writes any pending preference changes to disk before the scene switch begins.
			PlayerPrefs.Save ();
			
			// Single mode unloads the currently open scenes. Additive keeps them and adds the new
			// one.
			LoadSceneMode mode = (_additive ? LoadSceneMode.Additive : LoadSceneMode.Single);

			switch (_specifier) {
			case Specifier.Index:
				int sceneIndex = _sceneVar.GetValue (_scene);
				
				// A negative index counts back from the number of scenes in build settings, so -1 with 3
				// scenes gives 2.
				if (sceneIndex < 0) {
					sceneIndex = SceneManager.sceneCountInBuildSettings + sceneIndex;
				}
				
				if (_asynchronous) {
					SceneManager.LoadSceneAsync (sceneIndex, mode);
				} else {
					SceneManager.LoadScene (sceneIndex, mode);
				}
				
				break;
			
			case Specifier.Name:		
				// The name is passed to SceneManager exactly as read, with no lookup or check
				// here.
				string sceneName = _sceneNameVar.GetValue (_sceneName);
				
				if (_asynchronous) {
					SceneManager.LoadSceneAsync (sceneName, mode);
				} else {
					SceneManager.LoadScene (sceneName, mode);
				}
			
				break;
			}
		}
		
		protected override void OnDelegate ()
		{
			Skip ();
		}
	}
}
