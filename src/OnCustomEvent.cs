using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnCustomEvent) event,
	/// this program is executed whenever a (CustomEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when a custom event is fired in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando un evento custom sea disparado en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnCustomEvent : EventProgram
	{
		private Parameter _sourceParam;
		private Parameter _kindParam;
		private Parameter _dataParam;

		protected override void CacheParameters()
		{
			_sourceParam = GetParameter("Source");
			_kindParam = GetParameter("Kind");
			_dataParam = GetParameter("Data");
			// Data is made indirect so the event's data object is bound to the parameter, unlike
			// Source and Kind which are set as values.
			_dataParam.MakeIndirect();
		}

		protected override void RegisterAsListener()
		{
			// Only the static CustomEvent list is used here, so there is no per-controller
			// subscription or hierarchy refresh.
			CustomEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			CustomEvent.RemoveListener(this);
		}

		protected override void SetParameters(GFEvent e)
		{
			// The cast assumes only CustomEvent instances reach this program; any other event type
			// would make ce null and the next line throw.
			CustomEvent ce = e as CustomEvent;
			_sourceParam.SetValue(ce.source);
			_kindParam.SetValue(ce.kind);
			_dataParam.SetValue(ce.data);
		}
	}
}
