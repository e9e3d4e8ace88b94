using System.Collections.Generic;
using UnityEngine;
using Gizmos=UnityEngine.Gizmos;

namespace GameFlow {
/// <summary>
/// GameFlow component that can receive Blocks 
/// and appears in List of Components in Unity's Add Component menu.
/// It corresponds to a "sequential BlockContainer" (one of its <see cref="GameFlow.Block"/> will be executed
/// until reaching its end).
/// </summary>
[HelpURL("http://gameflow.example/docs/reference/GameFlow")]
[AddComponentMenu("GameFlow/GameFlow")]
public sealed class GameϜlow : GFBehaviour {
	/// <summary>
	/// The unselected pass defers to the selected pass for selected objects, so gizmos are not
	/// drawn twice.
	/// </summary>
	private void OnDrawGizmos() {
		DrawGizmos (false);
	}

	private void OnDrawGizmosSelected() {
		DrawGizmos (true);
	}
}
}
