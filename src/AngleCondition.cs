/*
 * Tests the angle between a chosen direction of one Transform and the line from it to a second
 * Transform against a threshold. Each input is read through its paired Variable, with the
 * serialized field passed in as well.
 */
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates the angle between two objects.")]
  [Help("es", "Evalúa el ángulo entre dos objetos.")]
  [AddComponentMenu("")]
  public sealed class AngleCondition : Condition {
    public enum Comparison {
      IsEqualTo,
      IsNotEqualTo,
      IsGreaterThan,
      IsGreaterThanOrEqualTo,
      IsLessThan,
      IsLessThanOrEqualTo
    }

    [SerializeField] Transform _t1;
    [SerializeField] Variable _t1Var;
    [SerializeField] Variable _directionVar;
    [SerializeField] Direction _direction = Direction.Forward;
    [SerializeField] Transform _t2;
    [SerializeField] Variable _t2Var;
    [SerializeField] Comparison _comparison;
    [SerializeField] float _floatValue;
    [SerializeField] Variable _floatValueVar;

    /// <summary>
    /// Defaults the first object to this component's own Transform.
    /// </summary>
    protected override void OnReset() {
      _t1 = gameObject.GetComponent<Transform>();
    }

    protected override bool OnEvaluate() {
      var t1 = _t1Var.GetComponent<Transform>(_t1);
      var t2 = _t2Var.GetComponent<Transform>(_t2);
      // A missing Transform makes every comparison false, including IsNotEqualTo.
      if (t1 == null || t2 == null) { return false; }

      var direction = (Direction)_directionVar.GetValue(_direction);
      // Vector3.Angle gives unsigned degrees from 0 to 180, so left and right are not told apart;
      // with t2 straight behind t1's forward, a is 180.
      var a = Vector3.Angle(t2.position - t1.position, TransformUtils.GetDirection(t1, direction));
      var floatValue = _floatValueVar.GetValue(_floatValue);
      switch (_comparison) {
        case Comparison.IsEqualTo:
          // Approximately keeps float noise from failing an exact match.
          return Mathf.Approximately(a, floatValue);
        case Comparison.IsNotEqualTo:
          return !Mathf.Approximately(a, floatValue);
        case Comparison.IsGreaterThan:
          return (a > floatValue);
        case Comparison.IsGreaterThanOrEqualTo:
          return (a >= floatValue);
        case Comparison.IsLessThan:
          return (a < floatValue);
        case Comparison.IsLessThanOrEqualTo:
          return (a <= floatValue);
      }
      return false;
    }
  }
}
