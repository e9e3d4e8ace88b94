/*
 * Checks whether a State is the current state of the StateMachine holding it.
 */
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates the specified State.")]
  [Help("es", "Evalúa el estado (State) especificado.")]
  [AddComponentMenu("")]
  public sealed class CurrentStateCondition : Condition {
    public enum Comparison {
      Is,
      IsNot
    }

    [SerializeField] Comparison _comparison;
    [SerializeField] State _state;
    [SerializeField] Variable _stateVar;

    public State state {
      get { return _stateVar.GetValue(_state) as State; }
    }

    protected override bool OnEvaluate() {
      return Evaluate(_comparison, state);
    }

    /// <summary>
    /// Static, so the same test can run without a component instance. The state must sit directly
    /// in a StateMachine; a null state or another kind of container gives false for both Is and
    /// IsNot.
    /// </summary>
    public static bool Evaluate(Comparison comparison, State state) {
      if (state == null) { return false; }

      var stateMachine = (state.container as StateMachine);
      if (stateMachine == null) { return false; }

      switch (comparison) {
        case Comparison.Is:
          return (stateMachine.currentState == state);
        case Comparison.IsNot:
          return (stateMachine.currentState != state);
      }
      return false;
    }
  }
}
