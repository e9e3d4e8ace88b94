/*
 * Copies a Material into a new instance, adds the new instance ID to its name and writes it to the
 * output Variable.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a clone of the specified Material.")]
	[Help("es", "Crea un clon del Material especificado.")]
	[AddComponentMenu("")]
	public sealed class CloneMaterial: Function
	{
		[SerializeField] private Material _source;
		[SerializeField] private Variable _sourceVar;


		public CloneMaterial():base() {}



		public Material source
		{
			get {return _sourceVar.GetValue(_source) as Material;}
		}


		protected override void OnExecute()
		{
			Material clone = Execute(this.source);
			_output.SetValue(clone);
		}


		public static Material Execute(Material source)
		{
			if(source == null) return null;
			Material clone = new Material(source);
			// For example, a source named "Metal" whose clone gets ID 5678 ends up named "Metal
			// (Clone5678)", which keeps each clone's name distinct.
			if(clone != null) clone.name = clone.name + " (Clone" + clone.GetInstanceID() + ")";
			return clone;
		}


		protected override void OnDelegate()
		{
			// OnDelegate calls Skip instead of cloning.
			Skip();
		}
	}
}
