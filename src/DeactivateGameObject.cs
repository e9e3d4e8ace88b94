/*
 * Turns off the GameObject returned by _targetVar.GetValue(_target); a result that is not a
 * GameObject becomes null through the as cast and nothing happens.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Deactivates the specified GameObject.")]
	[Help("es", "Desactiva el GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class DeactivateGameObject : Action
	{
		[SerializeField]
		private GameObject _target;

		[SerializeField]
		private Variable _targetVar;

		public GameObject target
		{
			get { return _targetVar.GetValue(_target) as GameObject; }
		}

		protected override void OnExecute()
		{
			var go = this.target;

			if (go != null)
				go.SetActive(false);
		}
	}
}
