/*
 * A sealed variable event kind that adds no members to VariableEvent.
 */
using UnityEngine;

namespace GameFlow {
  public sealed class VariableChangeEvent : VariableEvent {

  }
}
