/*
 * Builds a Material from a shader resolved through _shaderVar, falling back to Unity's "Standard"
 * shader, names it and puts it in the output Variable. OnReset places that same default shader on
 * the field.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a new Material with the specified Shader assigned.")]
	[Help("es", "Crea un nuevo Material asignándole el Shader especificado.")]
	[AddComponentMenu("")]
	public sealed class CreateMaterial: Function
	{
		[SerializeField] private Variable _nameVar;
		[SerializeField] private string _name = "New Material";
		[SerializeField] private Shader _shader;
		[SerializeField] private Variable _shaderVar;


		public CreateMaterial():base() {}


		public string shaderName
		{
			get {return _nameVar.GetValue(_name);}
		}

		public Shader shader
		{
			get {return _shaderVar.GetValue(_shader) as Shader;}
		}


		protected override void OnReset()
		{
			_shader = Shader.Find("Standard");
		}


		protected override void OnExecute()
		{
			/// The default standard shader is needed in case nothing is assigned.
			Shader shader = this.shader;
			// Shader.Find returns null when "Standard" is not available at run time, for example
			// when it is not included in a build.
			if(shader == null) shader = Shader.Find("Standard");

			Material material = new Material(shader);
			string name = shaderName;
			// The value of shaderName becomes the material's name. A null or empty string leaves
			// the name as the constructor set it.
			if(name != null && name.Length > 0) material.name = name;

			if(_output != null)
			{
				_output.SetValue(material);
			}
		}
	}
}
