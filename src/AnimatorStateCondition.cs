/*
 * Compares the current state of an Animator, read through its Variable, with a state name; with no
 * Animator the result is false.
 */
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates the state of the specified Animator component.")]
  [Help("es", "Evalúa el estado del componente Animator especificado.")]
  [AddComponentMenu("")]
  public sealed class AnimatorStateCondition : Condition {
    public enum Comparison {
      IsEqualTo,
      IsNotEqualTo
    }

    [SerializeField] Animator _animator;
    [SerializeField] Variable _animatorVar;
    [SerializeField] Comparison _comparison;
    [SerializeField] string _state;
    [SerializeField] Variable _stateVar;

    protected override bool OnEvaluate() {
      // The Variable result is cast with as, so a value that is not an Animator also yields false.
      var animator = _animatorVar.GetValue(_animator) as Animator;
      if (animator == null) { return false; }

      switch (_comparison) {
        case Comparison.IsEqualTo:
          // Only layer 0 is checked, so states playing on other layers never match here.
          return animator.GetCurrentAnimatorStateInfo(0).IsName(_stateVar.GetValue(_state));

        case Comparison.IsNotEqualTo:
          return !animator.GetCurrentAnimatorStateInfo(0).IsName(_stateVar.GetValue(_state));
      }
      return false;
    }
  }
}
