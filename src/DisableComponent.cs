/*
 * Disables a Component by trying Block, Behaviour, Collider, Renderer and Cloth in that order and
 * stopping at the first match. Collider, Renderer and Cloth are not Behaviours, so each needs its
 * own cast to reach its enabled property.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Component.")]
	[Help("es", "Deshabilita el componente especificado.")]
	[AddComponentMenu("")]
	public sealed class DisableComponent : Action
	{
		[SerializeField]
		private Component _component;

		[SerializeField]
		private Variable _componentVar;

		protected override void OnExecute()
		{
			Execute(_componentVar.GetComponent<Component>(_component));
		}

		public static void Execute(Component component)
		{
			if (component == null)
				return;

			var b = component as Block;

			if (b != null)
			{
				b.SetEnabled(false);
				return;
			}

			var behaviour = component as Behaviour;

			if (behaviour != null)
			{
				behaviour.enabled = false;
				return;
			}

			var collider = component as Collider;

			if (collider != null)
			{
				collider.enabled = false;
				return;
			}

			var renderer = component as Renderer;

			if (renderer != null)
			{
				renderer.enabled = false;
				return;
			}

			// A Component of any other type, such as Transform, is left unchanged.
			var cloth = component as Cloth;

			if (cloth != null)
			{
				cloth.enabled = false;
				return;
			}
		}
	}
}
