/*
 * Tests a 2D collider for contact with another Collider2D or for covering a point. If the main
 * collider is missing every comparison is false, and the touching tests are also false when the
 * other collider is missing.
 */
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates the collision state of specified Collider2D component.")]
  [Help("es", "Evalúa el estado de colisión del componente Collider2D especificado.")]
  [AddComponentMenu("")]
  public sealed class Collider2DCondition : Condition {
    public enum Comparison {
      IsTouching,
      IsNotTouching,
      Overlaps,
      DoesNotOverlap
    }

    [SerializeField] Collider2D _collider2d;
    [SerializeField] Variable _collider2dVar;
    [SerializeField] Comparison _comparison;
    [SerializeField] Collider2D _otherCollider2d;
    [SerializeField] Variable _otherCollider2dVar;
    [SerializeField] Vector2 _point;
    [SerializeField] Variable _pointVar;

    protected override bool OnEvaluate() {
      var c = _collider2dVar.GetComponent<Collider2D>(_collider2d);
      if (c == null) { return false; }

      switch (_comparison) {
        case Comparison.IsTouching: {
          var o = _otherCollider2dVar.GetComponent<Collider2D>(_otherCollider2d);
          // IsTouching reflects contacts from the last physics step, so a change made this frame
          // may not show until the next step.
          return (o != null) ? c.IsTouching(o) : false;
        }
        case Comparison.IsNotTouching: {
          var o = _otherCollider2dVar.GetComponent<Collider2D>(_otherCollider2d);
          return (o != null) ? !c.IsTouching(o) : false;
        }
        case Comparison.Overlaps:
          // The point is in world space; a unit box collider centred at the origin covers (0.4,
          // 0.4) but not (0.6, 0).
          return c.OverlapPoint(_pointVar.GetValue(_point));
        case Comparison.DoesNotOverlap:
          return !c.OverlapPoint(_pointVar.GetValue(_point));
      }
      return false;
    }
  }
}
