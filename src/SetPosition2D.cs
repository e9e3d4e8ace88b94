/*
 * Sets a Transform's position from a 2D vector, in world or local space and absolutely or
 * relatively. It mirrors the 3D version but works with Vector2 values and a 2D mask.
 */
using UnityEngine;
namespace GameFlow {

  [Help("en", "Sets the 2D world position of the specified object.")]
  [Help("es", "Modifica la posición 2D del objeto especificado.")]
  [AddComponentMenu("")]
  public sealed class SetPosition2D : TransformAction2D {

    #region Private Fields
    [SerializeField] private Vector2 _position2d;
    [SerializeField] private Variable _position2dVar;
    #endregion

    #region Public Properties
    public Vector2 position2d {
      // Comes from the variable when available, otherwise from the serialized vector.
      get { return _position2dVar.GetValue(_position2d); }
    }
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      Execute(target, space, position2d, relative, multiplier, mask2d);
    }

    public static void Execute(
        Transform t, Space space, Vector2 position2d,
        bool relative, float multiplier, Vector2 mask2d) {
      if (t == null) return;

      switch (space) {
        case Space.World:
          if (!relative) {
            // The current 3D position, the 2D candidate and the 2D mask are passed to Masked, and
            // its result becomes the new position.
            t.position = t.position.Masked(position2d, mask2d);
          } else {
            // The cast to Vector2 drops z before the offset is added. For example, (3,4) plus
            // (1,0) times 2 gives (5,4).
            t.position = t.position.Masked((Vector2)t.position + position2d * multiplier, mask2d);
          }
          break;
        case Space.Self:
          // The scaled 2D vector is treated as a local point with z of 0, moved to world space,
          // and cut back to x and y. Relative is ignored in this branch.
          t.position = t.position.Masked((Vector2)t.TransformPoint(position2d * multiplier), mask2d);
          break;
      }
    }
    #endregion

  }

}
