/*
 * Returns the color of the first of these found on the source object, checked in order: a
 * Renderer's material, a UI Text, then a UI Image. The result is black when the object is null or
 * has none of them. OnExecute resolves the source from the variable or the direct reference and
 * writes that color to the output.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets the color of the default material of the specified object.")]
	[Help("es", "Devuelve el color del material por defecto del objeto especificado.")]
	public sealed class GetColor : Function
	{
		[SerializeField]
		private GameObject _source;
		[SerializeField]
		private Variable _sourceVar;

		public GameObject source
		{
			get { return _sourceVar.GetValue(_source) as GameObject; }
		}

		protected override void OnReset()
		{
			_source = gameObject;
		}

		protected override void OnExecute()
		{
			if (_output == null)
				return;

			_output.SetValue(Execute(source));
		}
		
		public static Color Execute(GameObject source)
		{
			if (source == null)
				return Color.black;
				
			Renderer render = source.GetComponent<Renderer>();
			if (render != null)
				return render.material.color;
				
			Text text = source.GetComponent<Text>();
			if (text != null)
				return text.color;
				
			Image image = source.GetComponent<Image>();
			if (image != null)
				return image.color;
				
			return Color.black;
		}
	}
}
