/*
 * Defines a program that sets up its sequence when loaded but stays disabled, so it never runs by
 * itself; SetEnabled only records the editor flag.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en","Program that will be executed on demand (of an action).")]
	[Help("es","Programa que se ejecutar\u00e1 s\u00f3lo bajo demanda (de una acci\u00f3n).")]
	[AddComponentMenu("")]
	[HideInSelector]
	public sealed class OnDemand : Program
	{
		internal override void _OnLoad()
		{
			if(OrphanityCheck())return;
			_InitSequence();
			enabled = false;
			OnLoad();
		}

		public override void SetEnabled(bool enabled)
		{
			this.enabled = false; // it is always disabled.
			enabledInEditor = enabled;
		}
	}
}
