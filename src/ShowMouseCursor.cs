/*
 * Makes the mouse cursor visible through Cursor.visible, and when delegated the action only calls
 * Skip.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Shows the mouse cursor.")]
	[Help("es","Muestra el puntero del ratón.")]
	public sealed class ShowMouseCursor: Action
	{
		public ShowMouseCursor()
		{
		}

		protected override void OnExecute()
		{
			Cursor.visible = true;
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
