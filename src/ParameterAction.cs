using System;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Base class for building Parameter Action.
/// </summary>
public abstract class ParameterAction : ValueAction {
	/// <summary>
	/// Set through serialization; there is no setter in code.
	/// </summary>
	[SerializeField]
	private Parameter _parameter;

	/// <summary>
	/// Parameter attached to this action.
	/// </summary>
	public Parameter parameter { get { return _parameter; } }
}
}
