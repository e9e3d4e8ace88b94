/*
 * Toggles a GameObject's own active flag, resolved from _targetVar with _target passed in. It
 * reads activeSelf, not activeInHierarchy, so an object under an inactive parent still flips its
 * own flag.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Toggles the activation state of the specified GameObject.")]
	[Help("es","Invierte el estado de activacion del GameObject especificado.")]
	public sealed class ToggleGameObjectActivation: Action
	{
		[SerializeField] private GameObject _target;
		[SerializeField] private Variable _targetVar;
		
		public ToggleGameObjectActivation()
		{
		}

		public GameObject target
		{
			get {
				return _targetVar.GetValue(_target) as GameObject;
			}
		}

		protected override void OnExecute()
		{
			GameObject o = target;
			if (o != null) {
				o.SetActive(!o.activeSelf);
			}
		}
	}
}
