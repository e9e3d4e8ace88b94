using UnityEngine;

namespace GameFlow {
/// <summary>
/// The base program event class.
/// </summary>
public abstract class ProgramEvent : GFEvent {
#pragma warning disable 1591
	/// <summary>
	/// Assigned by the subclass constructor.
	/// </summary>
	public Program program;
#pragma warning restore 1591

	protected ProgramEvent() {}
}
}
