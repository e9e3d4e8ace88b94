/*
 * Finds a component of a type given by a type name on the source GameObject or any of its
 * ancestors and writes it to the output, or null when none is found.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a Component in the upward hierarchy of the specified GameObject.")]
	[Help("es", "Obtiene un Componente en la jerarquía ascendente del GameObject especificado.")]
	public sealed class GetComponentInParent : Function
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
				if (_typeName == null)
				{
					// Setting both the name and the cached type here means the next read takes
					// neither branch and returns Transform straight away.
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

			Component component = gameObject.GetComponentInParent(type);
			_output.SetValue(component, type);
		}
	}
}
