/*
 * Reads the mesh of a MeshFilter, either its per-object instance or the shared asset, and writes
 * it to the output.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a MeshFilter component.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified MeshFilter component.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del componente MeshFilter especificado.")]
	[AddComponentMenu("")]
	public sealed class GetMeshFilterProperty : Function
	{
		public enum Property
		{
			Mesh,
			SharedMesh
		}

		[SerializeField] private MeshFilter _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Property _property;

		protected override void OnReset()
		{
			_source = gameObject.GetComponent<MeshFilter>();
		}

		protected override void OnExecute()
		{
			MeshFilter filter = _sourceVar.GetComponent<MeshFilter>(_source);
			if(filter == null)
			{
				return;
			}

			switch(_property)
			{
				case Property.Mesh:
					// Reading mesh makes Unity duplicate the shared mesh for this filter the first
					// time, so later edits touch only this object.
					_output.SetValue(filter.mesh);
					break;

				case Property.SharedMesh:
					// sharedMesh returns the asset itself without duplicating it.
					_output.SetValue(filter.sharedMesh);
					break;
			}
		}
	}
}
