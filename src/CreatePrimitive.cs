/*
 * Creates a Unity primitive of the chosen shape, a cube by default, and puts it in the output
 * Variable. The shape is read through _primitiveTypeVar and cast back to PrimitiveType.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a new primitive-type GameObject with the specified name.")]
	[Help("es", "Crea un nuevo GameObject de tipo primitiva con el nombre especificado.")]
	[AddComponentMenu("")]
	public sealed class CreatePrimitive: Function
	{
		[SerializeField] private PrimitiveType _primitiveType = PrimitiveType.Cube;
		[SerializeField] private Variable _primitiveTypeVar;


		public CreatePrimitive():base() {}


		public PrimitiveType primitiveType
		{
			get {return (PrimitiveType)_primitiveTypeVar.GetValue(_primitiveType);}
		}


		protected override void OnExecute()
		{
			// Unity's CreatePrimitive adds a mesh and a matching collider. The object exists even
			// when no output Variable is set.
			GameObject go = GameObject.CreatePrimitive(this.primitiveType);

			if(_output != null)
			{
				_output.SetValue(go);
			}
		}
	}
}
