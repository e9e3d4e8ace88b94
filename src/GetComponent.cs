/*
 * Looks up a component of a type given by a serialized type name on a source GameObject and writes
 * it to the output together with that type. The name is turned into a type lazily through the type
 * property.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a Component in the specified GameObject.")]
	[Help("es", "Obtiene un Componente en el GameObject especificado.")]
	public sealed class GetComponent : Function
	{
		private static System.Type defaultType = typeof(Transform);

		[SerializeField]
		private GameObject _source;
		[SerializeField]
		private Variable _sourceVar;
		private System.Type _type;
		[SerializeField]
		private string _typeName = defaultType.FullName;

		public System.Type type
		{
			get
			{
				// A null name falls back to Transform. Otherwise the name is resolved again only
				// when the cached type is missing or its name differs; an unknown name leaves the
				// type null, and OnExecute then stops.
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
			if (_output == null)
				return;

			if (type == null)
				return;

			GameObject gameObject = _sourceVar.GetValue(_source) as GameObject;
			if (gameObject == null)
				return;

			Component component = gameObject.GetComponent(type);
			_output.SetValue(component, type);
		}
	}
}
