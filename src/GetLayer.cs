/*
 * Reads the layer number of a GameObject and writes it to the output as a layer value. The
 * GameObject is resolved through _sourceVar, with _source passed in.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets the layer of a specific GameObject.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets the layer of the specified GameObject.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Devuelve la capa del GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class GetLayer : Function
	{
		[SerializeField] private GameObject _source;
		[SerializeField] private Variable _sourceVar;

		public GameObject source
		{
			// The cast gives null when the resolved value is not a GameObject, and OnExecute then
			// returns without writing.
			get { return _sourceVar.GetValue(_source) as GameObject; }
		}

		protected override void OnReset()
		{
			_source = gameObject;
		}

		protected override void OnExecute()
		{
			if(_output == null)
			{
				return;
			}

			GameObject go = source;
			if(go == null)
			{
				return;
			}

			_output.SetLayerValue(go.layer);
		}
	}
}
