/*
 * Copies position, rotation and scale from a source Transform onto the action's target Transform.
 * Each of the three can be switched off.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Copies the values of the specified Transform.")]
	[Help("es", "Copia los valores del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class CopyTransform: TransformAction
	{
		[SerializeField] private Transform _source;
		[SerializeField] private Variable _sourceVar;

		[SerializeField] private bool _copyPosition = true;
		[SerializeField] private bool _copyRotation = true;
		[SerializeField] private bool _copyScale = true;


		public CopyTransform():base() {}


		public Transform source
		{
			get {return _sourceVar.GetComponent<Transform>(_source);}
		}


		protected override void OnExecute()
		{
			Execute(source, target, _copyPosition, _copyRotation, _copyScale);
		}


		public static void Execute(Transform source, Transform target, bool copyPosition, bool copyRotation, bool copyScale)
		{
			if(source == null) return;
			if(target == null) return;
			// Copying a Transform onto itself is skipped.
			if(source == target) return;

			// Position and rotation are copied in world space, but scale is copied as localScale.
			// Under differently scaled parents the target can therefore look a different size; a
			// parent scaled by 2 doubles it.
			if(copyPosition) target.position = source.position;
			if(copyRotation) target.rotation = source.rotation;
			if(copyScale) target.localScale = source.localScale;
		}
	}
}
