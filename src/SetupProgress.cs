/*
 * Resets the shared Progress indicator. The maximum and the info text come from the inline fields
 * or their Variables, and the current value goes back to zero so a new run starts empty.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Initializes the progress indicator.")]
	[Help("es","Inicializa el indicador de progreso.")]
	public sealed class SetupProgress: Action
	{
		[SerializeField] private int _max;
		[SerializeField] private Variable _maxVar;
		[SerializeField] private string _info;
		[SerializeField] private Variable _infoVar;

		public SetupProgress()
		{
		}

		protected override void OnExecute()
		{
			Progress.maxValue = _maxVar.GetValue(_max);
			Progress.currentValue = 0;
			Progress.info = _infoVar.GetValue(_info, null, null);
		}
	}
}
