/*
 * Passes a GameObject to Object.DontDestroyOnLoad so it survives scene loads; a null or
 * non-GameObject target does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Makes the object target not be destroyed automatically when loading a new scene.")]
	[Help("es", "Hace que el objeto objetivo especificado no sea destruido al carga una nueva escena.")]
	[AddComponentMenu("")]
	public sealed class DontDestroyOnLoad : Action
	{
		[SerializeField]
		private GameObject _target;

		[SerializeField]
		private Variable _targetVar;

		public GameObject target
		{
			get { return _targetVar.GetValue(_target) as GameObject; }
		}

		/// <summary>
		/// Reset defaults the target to the GameObject holding this action.
		/// </summary>
		protected override void OnReset()
		{
			_target = this.gameObject;
		}

		protected override void OnExecute()
		{
			var go = this.target;

			if (go != null)
				Object.DontDestroyOnLoad(go);
		}
	}
}
