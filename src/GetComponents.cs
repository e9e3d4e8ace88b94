/*
 * Fills a list with every component of a type given by a type name found on the source GameObject
 * and its ancestors. Whether inactive objects are included comes from a variable with a serialized
 * fallback.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a list of Components in the specified GameObject or any of its parents.")]
	[Help("es", "Obtiene una lista de Componentes en el GameObject especificado o en algunos de sus padres.")]
	public sealed class GetComponents : ListAction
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
			if (list == null)
				return;

			if (type == null)
				return;

			GameObject gameObject = _sourceVar.GetValue(_source) as GameObject;
			if (gameObject == null)
				return;

			bool includeInactive = _includeInactiveVar.GetValue(_includeInactive);

			// Components of the object itself and of all its parents are collected.
			Component[] components = gameObject.GetComponentsInParent(type, includeInactive);

			// The list is typed as Component whatever type was requested, then cleared so only
			// this search's results remain. The early returns above happen before this point, so a
			// failed lookup leaves the old contents in place.
			list.type = typeof(Component);
			list.Clear();

			// Components are appended in the order GetComponentsInParent returns them; an empty
			// array leaves the list empty.
			for (int n = 0; n < components.Length; ++n)
			{
				list.AddValue(components[n]);
			}
		}
	}
}
