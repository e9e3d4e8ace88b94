/*
 * Destroys a GameObject or Component, except that a GameObject carrying a PoolStamp with a pool is
 * handed back to that pool instead.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Destroys the specified GameObject or Component.")]
	[Help("es", "Destruye el GameObject o Component especificado.")]
	[AddComponentMenu("")]
	public sealed class Destroy : Action
	{
		public enum TargetType
		{
			GameObject,
			Component
		}

		[SerializeField]
		private TargetType _targetType;

		[SerializeField]
		private Object _target;

		[SerializeField]
		private Variable _targetVar;

		public Object target
		{
			get { return _targetVar.GetValue(_target); }
		}

		protected override void OnExecute()
		{
			Execute(target);
		}

		public static void Execute(Object target)
		{
			if (target == null)
				return;

			var go = target as GameObject;

			if (go != null)
			{
				var stamp = go.GetComponent<PoolStamp>();

				if (stamp != null && stamp.pool != null)
				{
					// A pooled object is not destroyed, so its OnDestroyProgram, if present, is
					// run here by hand before returning.
					stamp.pool.ReleaseObject(go);

					var onDestroy = go.GetComponent<OnDestroyProgram>();

					if (onDestroy != null)
						onDestroy.Execute();

					return;
				}
			}

			// Components and unpooled GameObjects go to Unity's Object.Destroy.
			Object.Destroy(target);
		}
	}
}
