/*
 * Finds a component of a type given by a type name on the source GameObject or its descendants and
 * writes it to the output. Whether inactive children are searched comes from a variable with a
 * serialized fallback.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a Component in the specified GameObject or any of its children.")]
	[Help("es", "Obtiene un Componente en el GameObject especificado o en algunos de sus hijos.")]
	public sealed class GetComponentInChildren : Function
	{
		private static System.Type defaultType = typeof(Transform);

		[SerializeField]
		private GameObject _source;
		[SerializeField]
		private Variable _sourceVar;
		private System.Type _type;
		[SerializeField]
		private bool _includeInactive;
		[SerializeField]
		private Variable _includeInactiveVar;
		[SerializeField]
		private string _typeName = defaultType.FullName;

		public System.Type type
		{
			get
			{
				if (_typeName == null)
				{
					_typeName = defaultType.FullName;
					_type = defaultType;
				}
				else if (_type == null || _typeName != _type.FullName)
				{
					// While the name stays unresolved, _type remains null, so this lookup is
					// repeated on every read.
					_type = RuntimeReflection.GetType(_typeName);
				}
				return _type;
			}
		}

		protected override void OnReset()
		{
			_source = gameObject;
		}

		protected override void OnExecute()
		{
			if (_output == null)
				return;

			if (type == null)
				return;

			GameObject gameObject = _sourceVar.GetValue(_source) as GameObject;
			if (gameObject == null)
				return;

			bool includeInactive = _includeInactiveVar.GetValue(_includeInactive);

			// A search that finds nothing yields null, which is still written to the output along
			// with the type.
			Component component = gameObject.GetComponentInChildren(type, includeInactive);
			_output.SetValue(component, type);
		}
	}
}
