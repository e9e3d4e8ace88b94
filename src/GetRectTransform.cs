/*
 * Looks up the RectTransform component on a GameObject, taken from a field or a variable, and
 * writes it to the output.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets the RectTransform component of the specified GameObject.")]
	[Help("es", "Obtiene el componente RectTransform del GameObject especificado.")]
	public sealed class GetRectTransform : Function
	{
		[SerializeField] private GameObject _source;
		[SerializeField] private   Variable _sourceVar;
		
		/// <summary>
		/// Resolves the GameObject through _sourceVar, passing the serialized _source. A value that
		/// is not a GameObject yields null.
		/// </summary>
		public GameObject source {
			get { return _sourceVar.GetValue(_source) as GameObject; }
		}
		
		protected override void OnReset()
		{
			// On reset the function defaults to its own GameObject.
			_source = gameObject;
		}
		
		protected override void OnExecute()
		{
			if (_output == null)
			{
				return;
			}
			
			var go = source;
			
			if (go == null)
			{
				return;
			}
			
			// GetComponent returns null when the object has no RectTransform, and that null is
			// written to the output.
			_output.SetValue(go.GetComponent<RectTransform>());
		}				
	}
}
