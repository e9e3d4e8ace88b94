/*
 * Writes the build index, name or path of a scene to the output. The scene is either the active
 * one or the loaded scene at an index resolved through _loadIndexVar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the current scene.")]
	[Help("es", "Lee una propiedad de la escena actual.")]
	public sealed class GetSceneProperty : Function {
		public enum Property {
			BuildIndex,
			Name,
			Path
		}

		public enum SourceSpec {
			ActiveScene,
			LoadedScene
		}

		[SerializeField]
		private SourceSpec _sourceSpec;
		[SerializeField]
		private int _loadIndex;
		[SerializeField]
		private Variable _loadIndexVar;
		[SerializeField]
		private Property _property;

		protected override void OnExecute() {
			if (_output == null) {
				return;
			}

			// The default Scene is only a starting value; each handled case of the switch below
			// replaces it.
			Scene scene = new Scene();

			switch (_sourceSpec) {
				case SourceSpec.LoadedScene: {
					try {
						int i = _loadIndexVar.GetValue(_loadIndex);
						// Only the lower bound takes effect: -3 becomes 0, while 5 stays 5.
						i = Mathf.Clamp(i, 0, i);
						// An index at or beyond the loaded scene count makes GetSceneAt throw, and
						// the catch then returns without writing the output.
						scene = SceneManager.GetSceneAt(i);
					} catch {
						return;
					}
					break;
				}
				case SourceSpec.ActiveScene:
					scene = SceneManager.GetActiveScene();
					break;
			}

			switch (_property) {
				case Property.BuildIndex:
					_output.SetValue(scene.buildIndex);
					break;
				case Property.Name:
					_output.SetValue(scene.name);
					break;
				case Property.Path:
					_output.SetValue(scene.path);
					break;
			}
		}
	}
}
