/*
 * Running this action in Play mode only logs a warning. Its one setting, breakFirst, is exposed
 * read-only through a property for other code to inspect.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Shows the GameFlow component in a window.")]
	[Help("es","Muestra el componente GameFlow en una ventana.")]
	public sealed class ShowInWindow: Action
	{
		[SerializeField] private bool _breakFirst = true;

		public ShowInWindow()
		{
		}

		public bool breakFirst
		{
			get {
				return _breakFirst;
			}
		}

		protected override void OnExecute()
		{
			Log.Warning("Action 'Show In Window' is not executable in Play mode.");
		}
	}
}
