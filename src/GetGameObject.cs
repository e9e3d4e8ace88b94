/*
 * Finds the GameObject that owns a Component and writes it to the output variable. The Component
 * is resolved through _componentVar with _component passed in.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the GameObject that contains the specified Component.")]
	[Help("es", "Obtiene el GameObject que contiene al Componente especificado.")]
	[AddComponentMenu("")]
	public sealed class GetGameObject : Function
	{	
		#pragma warning disable 0649
		[SerializeField]
		private Component _component;
		[SerializeField]
		private Variable _componentVar;
		#pragma warning restore 0649
			
		protected override void OnExecute()
		{
			_output.SetValue(Execute(_componentVar.GetValue(_component) as Component));
		}
		
		/// <summary>
		/// Returns null for a null component. A resolved value that is not a Component also arrives
		/// here as null through the as cast.
		/// </summary>
		public static GameObject Execute(Component component)
		{
			return component != null ? component.gameObject : null;
		}
	}
}
