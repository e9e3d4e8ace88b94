/*
 * Makes a new GameObject named through _objNameVar and stores it in the output Variable.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a new empty GameObject with the specified name.")]
	[Help("es", "Crea un nuevo GameObject vacío con el nombre especificado.")]
	[AddComponentMenu("")]
	public sealed class CreateEmptyGameObject: Function
	{
		[SerializeField] private Variable _objNameVar;
		[SerializeField] private string _objName = "GameObject";


		public CreateEmptyGameObject():base() {}


		public string objName
		{
			get {return _objNameVar.GetValue(_objName);}
		}


		protected override void OnExecute()
		{
			// The object is created even when _output is null. It then stays in the scene without
			// any Variable referencing it.
			GameObject go = new GameObject(this.objName);

			if(_output != null)
			{
				_output.SetValue(go);
			}
		}
	}
}
