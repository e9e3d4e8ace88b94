/*
 * Writes one of two SceneManager counts to the output, chosen by _countType: scenes currently
 * loaded, or scenes listed in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the number of loaded scenes / scenes in Build settings.")]
	[Help("es", "Devuelve el número de escenas cargadas / escenas en ajustes de Build.")]
	public sealed class GetSceneCount : Function {
		public enum CountType {
			NumberOfLoadedScenes,
			NumberOfScenesInBuildSettings
		}

		[SerializeField]
		private CountType _countType;

		protected override void OnExecute() {
			if (_output == null) {
				return;
			}

			switch (_countType) {
				case CountType.NumberOfLoadedScenes:
					_output.SetValue(SceneManager.sceneCount);
					break;
				case CountType.NumberOfScenesInBuildSettings:
					_output.SetValue(SceneManager.sceneCountInBuildSettings);
					break;
			}
		}
	}
}
