/*
 * Writes the first child GameObject of a target, in transform child order, to the output variable.
 * The target is resolved through _targetVar with _target passed in, and OnReset points _target at
 * this component's own GameObject.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the first child of the specified GameObject.")]
	[Help("es", "Obtiene el primer objeto hijo del GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class GetFirstChild : Function
	{	
		#pragma warning disable 0649
		[SerializeField]
		private GameObject _target;
		[SerializeField]
		private Variable _targetVar;
		#pragma warning restore 0649
		
		protected override void OnReset() {
			_target = this.gameObject;
		}
		
		protected override void OnExecute()
		{			
			if (_output == null) {
				return;
			}
			
			GameObject target = _targetVar.GetValue(_target) as GameObject;
			if (target == null) {
				return;
			}
			
			int childCount = target.transform.childCount;
			// A missing target or a target with no children ends the call without writing, so the
			// output keeps its old value.
			if (childCount == 0) {
				return;
			}
			
			_output.SetValue(target.transform.GetChild(0).gameObject);
		}
	}
}
