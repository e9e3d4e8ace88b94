/*
 * A TimeAction subclass that adds no timing logic of its own, only an OnDelegate override that
 * calls Skip.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Waits for the specified time interval.")]
	[Help("es", "Espera durante el tiempo especificado.")]
	[AddComponentMenu("")]
	public sealed class Wait : TimeAction
	{
		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
