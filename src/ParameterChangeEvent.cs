using UnityEngine;

namespace GameFlow {
/// <summary>
/// Event occurs when a Parameter has changed.
/// </summary>
public sealed class ParameterChangeEvent : ParameterEvent {
#pragma warning disable 1591
	/// <summary>
	/// Carries no data of its own; the parameter field is filled by the dispatcher.
	/// </summary>
	public ParameterChangeEvent() {}
#pragma warning restore 1591
}
}
