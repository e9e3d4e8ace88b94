/*
 * Flips the enabled state of the Component resolved from _targetVar with _target passed in.
 * Execute casts it to known types in a fixed order and acts only on the first match, leaving other
 * components unchanged.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Toggles the enablement state of the specified Component.")]
	[Help("es","Invierte el estado de activación del Component especificado.")]
	public sealed class ToggleComponentEnablement: Action
	{
		[SerializeField] private Component _target;
		[SerializeField] private Variable _targetVar;

		public ToggleComponentEnablement()
		{
		}

		public Component target
		{
			get {
				return _targetVar.GetValue(_target) as Component;
			}
		}

		protected override void OnExecute()
		{
			Execute(target);
		}

		public static void Execute(Component component)
		{
			if (component == null) {
				return;
			}

			// Block is tried before Behaviour and is toggled through SetEnabled, using its
			// enabledInEditor flag as the current state.
			Block block = component as Block;
			if (block != null) {
				block.SetEnabled(!block.enabledInEditor);
				return;
			}

			Behaviour behaviour = component as Behaviour;
			if (behaviour != null) {
				behaviour.enabled = !behaviour.enabled;
				return;
			}

			// Collider, Renderer and Cloth derive from Component, not Behaviour, so each needs its
			// own cast to reach its enabled property.
			Collider collider = component as Collider;
			if (collider != null) {
				collider.enabled = !collider.enabled;
				return;
			}

			Renderer renderer = component as Renderer;
			if (renderer != null) {
				renderer.enabled = !renderer.enabled;
				return;
			}
			
			Cloth cloth = component as Cloth;
			if (cloth != null) {
				cloth.enabled = !cloth.enabled;
				return;
			}
		}
	}
}
