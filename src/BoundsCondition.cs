/*
 * Tests an axis-aligned Bounds against a point, another Bounds, a Collider's bounds or a
 * GameObject's computed bounds, for containment or intersection. The subject box is read once per
 * evaluation, then the comparison decides which target is read. When a Collider or GameObject
 * target is missing, the positive tests return false and the negated ones true.
 */
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates whether the specified Bounds contains or intersects a given 3D point, another Bounds, Collider or GameObject.")]
  [Help("es", "Evalúa si un Bounds especificado contiene o intersecta a un punto 3D, a otro Bounds, a un Collider o al GameObject indicado.")]
  [AddComponentMenu("")]
  public sealed class BoundsCondition : Condition {
    public enum Comparison {
      ContainsPoint,
      DoesNotContainPoint,
      ContainsBounds,
      DoesNotContainBounds,
      ContainsCollider,
      DoesNotContainCollider,
      ContainsGameObject,
      DoesNotContainGameObject,
      IntersectsBounds,
      DoesNotIntersectBounds,
      IntersectsCollider,
      DoesNotIntersectCollider,
      IntersectsGameObject,
      DoesNotIntersectGameObject
    }

    [SerializeField] Bounds _bounds;
    [SerializeField] Variable _boundsVar;
    [SerializeField] Comparison _comparison;
    [SerializeField] Vector3 _point;
    [SerializeField] Variable _pointVar;
    [SerializeField] Bounds _other;
    [SerializeField] Variable _otherVar;
    [SerializeField] Collider _collider;
    [SerializeField] Variable _colliderVar;
    [SerializeField] GameObject _gameObject;
    [SerializeField] Variable _gameObjectVar;

    protected override bool OnEvaluate() {
      var b = _boundsVar.GetValue(_bounds);
      switch (_comparison) {
        case Comparison.ContainsPoint:
          return b.Contains(_pointVar.GetValue(_point));
        case Comparison.DoesNotContainPoint:
          return !b.Contains(_pointVar.GetValue(_point));
        case Comparison.ContainsBounds: {
          var o = _otherVar.GetValue(_other);
          // Both boxes are axis-aligned, so holding the min and max corners means holding the
          // whole box; with b centred at the origin and size 2 it spans -1 to 1, so a box from
          // (0,0,0) to (1.5,1.5,1.5) fails here.
          return (b.Contains(o.min) && b.Contains(o.max));
        }
        case Comparison.DoesNotContainBounds: {
          var o = _otherVar.GetValue(_other);
          return !(b.Contains(o.min) && b.Contains(o.max));
        }
        case Comparison.ContainsCollider: {
          var c = _colliderVar.GetComponent<Collider>(_collider);
          if (c == null) { return false; }
          // A Collider's bounds are its world-space axis-aligned box, which can be larger than the
          // shape itself when the collider is rotated.
          var o = c.bounds;
          return (b.Contains(o.min) && b.Contains(o.max));
        }
        case Comparison.DoesNotContainCollider: {
          var c = _colliderVar.GetComponent<Collider>(_collider);
          if (c == null) { return true; }
          var o = c.bounds;
          return !(b.Contains(o.min) && b.Contains(o.max));
        }
        case Comparison.ContainsGameObject: {
          var g = _gameObjectVar.GetValue(_gameObject) as GameObject;
          if (g == null) { return false; }
          // A GameObject has no single box, so one is derived from its transform by
          // TransformUtils.CalculateBounds.
          var o = TransformUtils.CalculateBounds(g.transform);
          return (b.Contains(o.min) && b.Contains(o.max));
        }
        case Comparison.DoesNotContainGameObject: {
          var g = _gameObjectVar.GetValue(_gameObject) as GameObject;
          if (g == null) { return true; }
          var o = TransformUtils.CalculateBounds(g.transform);
          return !(b.Contains(o.min) && b.Contains(o.max));
        }
        case Comparison.IntersectsBounds:
          // Intersects accepts partial overlap, so the box from (0,0,0) to (1.5,1.5,1.5) that
          // fails containment above passes here.
          return b.Intersects(_otherVar.GetValue(_other));
        case Comparison.DoesNotIntersectBounds:
          return !b.Intersects(_otherVar.GetValue(_other));
        case Comparison.IntersectsCollider: {
          var c = _colliderVar.GetComponent<Collider>(_collider);
          return (c != null) ? b.Intersects(c.bounds) : false;
        }
        case Comparison.DoesNotIntersectCollider: {
          var c = _colliderVar.GetComponent<Collider>(_collider);
          // With no collider nothing can intersect, so the negated test is true.
          return (c != null) ? !b.Intersects(c.bounds) : true;
        }
        case Comparison.IntersectsGameObject: {
          var g = _gameObjectVar.GetValue(_gameObject) as GameObject;
          return (g != null) ? b.Intersects(TransformUtils.CalculateBounds(g.transform)) : false;
        }
        case Comparison.DoesNotIntersectGameObject: {
          var g = _gameObjectVar.GetValue(_gameObject) as GameObject;
          return (g != null) ? !b.Intersects(TransformUtils.CalculateBounds(g.transform)) : true;
        }
      }
      // Reached only for a comparison value outside the enum.
      return false;
    }
  }
}
