/*
 * Writes a renderer's shared material to the output. The static Execute does the lookup, so other
 * code can reuse it without a block instance.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a shared material from an object.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets the first material of the specified object.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Devuelve el primer material del objeto especificado.")]

	[AddComponentMenu("")]
	public sealed class GetMaterial : Function
	{
		[SerializeField] private Renderer _source;
		[SerializeField] private Variable _sourceVar;

		public Renderer source
		{
			get { return _sourceVar.GetComponent<Renderer>(_source); }
		}

		protected override void OnReset()
		{
			_source = gameObject.GetComponent<Renderer>();
		}

		protected override void OnExecute()
		{
			if(_output == null)
			{
				return;
			}

			// A missing renderer makes Execute return null, so the output is set to null rather
			// than left unchanged.
			_output.SetValue(Execute(source));
		}

		public static Material Execute(Renderer renderer)
		{
			if(renderer == null)
			{
				return null;
			}

			// sharedMaterial is the renderer's first material, returned without creating a
			// per-renderer copy.
			return renderer.sharedMaterial;
		}
	}
}
