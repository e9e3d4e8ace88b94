/*
 * Reads one selected property of a RectTransform and writes it to the output. The component comes
 * from _sourceVar, with the serialized _source passed in. OnReset seeds _source from the same
 * GameObject. Execution stops when no RectTransform resolves. Each case copies one property, and
 * the rotation cases convert to Euler angles.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Rect Transform component.")]
	[Help("es", "Lee una propiedad del componente Rect Transform especificado.")]
	public sealed class GetRectTransformProperty : Function

	{
		[SerializeField] private                      RectTransform _source;
		[SerializeField] private GetRectTransformProperty.Property _property;
		[SerializeField] private                          Variable _sourceVar;

		protected override void OnReset()
		{
			// Reset picks up a RectTransform on this same GameObject, if there is one.
			_source = gameObject.GetComponent<RectTransform>();
		}

		protected override void OnExecute()
		{
			// The variable's GetComponent is given _source, and a null result ends execution
			// without output.
			var transform = _sourceVar.GetComponent<RectTransform>(_source);
			
			if (transform == null)
			{
				return;
			}
			
			switch (_property)
			{
				case Property.AnchoredPosition:
						// AnchoredPosition is a Vector2. AnchoredPosition3D just below includes
						// the z component as well.
						_output.SetValue(transform.anchoredPosition);
						break;
				case Property.AnchoredPosition3D:
						_output.SetValue(transform.anchoredPosition3D);
						break;
				case Property.AnchorMax:
						_output.SetValue(transform.anchorMax);
						break;
				case Property.AnchorMin:
						_output.SetValue(transform.anchorMin);
						break;
				case Property.ChildCount:
						// ChildCount is written as an int, unlike the vector and float cases
						// around it.
						_output.SetValue(transform.childCount);
						break;
				case Property.Forward:
						_output.SetValue(transform.forward);
						break;
				case Property.HasChanged:
						// Reading hasChanged does not reset the flag, so the value stays true
						// until something clears it.
						_output.SetValue(transform.hasChanged);
						break;
				case Property.LocalPosition:
						_output.SetValue(transform.localPosition);
						break;
				case Property.LocalRotation:
						// Rotations are output as Euler angles in degrees, not as quaternions.
						// LocalRotation is relative to the parent, while Rotation below is in
						// world space.
						_output.SetValue(transform.localEulerAngles);
						break;
				case Property.LocalScale:
						_output.SetValue(transform.localScale);
						break;
				case Property.LossyScale:
						// LossyScale is the world-space scale, which combines the parent scales;
						// LocalScale is only this transform's own scale.
						_output.SetValue(transform.lossyScale);
						break;
				case Property.OffsetMax:
						_output.SetValue(transform.offsetMax);
						break;
				case Property.OffsetMin:
						_output.SetValue(transform.offsetMin);
						break;
				case Property.Parent:
						// Parent and Root output Transform references. Parent is null for a
						// top-level object, and Root is the object itself in that case.
						_output.SetValue(transform.parent);
						break;
				case Property.Pivot:
						_output.SetValue(transform.pivot);
						break;
				case Property.Position:
						_output.SetValue(transform.position);
						break;
				case Property.Rect:
						// Rect is the rectangle in the transform's local space, not a screen
						// rectangle.
						_output.SetValue(transform.rect);
						break;
				case Property.Right:
						_output.SetValue(transform.right);
						break;
				case Property.Root:
						_output.SetValue(transform.root);
						break;
				case Property.Rotation:
						_output.SetValue(transform.eulerAngles);
						break;
				case Property.SizeDelta:
						_output.SetValue(transform.sizeDelta);
						break;
				case Property.Up:
						_output.SetValue(transform.up);
						break;
			}
		}

		/// <summary>
		/// Members are stored by number, so changing their order would remap already saved
		/// selections.
		/// </summary>
		public enum Property
		{
			AnchoredPosition,
			AnchoredPosition3D,
			AnchorMax,
			AnchorMin,
			ChildCount,
			Forward,
			HasChanged,
			LocalPosition,
			LocalRotation,
			LocalScale,
			LossyScale,
			OffsetMax,
			OffsetMin,
			Parent,
			Pivot,
			Position,
			Rect,
			Right,
			Root,
			Rotation,
			SizeDelta,
			Up,
		}
	}
}
