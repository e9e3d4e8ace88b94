/*
 * Moves a Transform to a new position in world or local space, either absolutely or relative to
 * its current place. The target, space, relative flag, multiplier and mask come from the
 * TransformAction base. The result is always passed through Masked together with the mask, and
 * whatever Masked returns becomes the new position.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets the 3D world position of the specified object.")]
  [Help("es", "Modifica la posición 3D del objeto especificado.")]
  [AddComponentMenu("")]
  public sealed class SetPosition : TransformAction {

    #region Private Fields
    [SerializeField] private Vector3 _position;
    [SerializeField] private Variable _positionVar;
    #endregion

    #region Public Properties
    public Vector3 position {
      // A variable value takes precedence over the serialized position.
      get { return _positionVar.GetValue(_position); }
    }
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      Execute(target, space, position, relative, multiplier, mask);
    }

    public static void Execute(
        Transform t, Space space, Vector3 position,
        bool relative, float multiplier, Vector3 mask) {
      if (t == null) return;

      switch (space) {
        case Space.World:
          if (!relative) {
            t.position = t.position.Masked(position, mask);
          } else {
            // Relative moves add the scaled offset: a position of (1,0,0) plus (2,0,0) times 0.5
            // gives (2,0,0). An absolute move ignores the multiplier.
            t.position = t.position.Masked(t.position + position * multiplier, mask);
          }
          break;
        case Space.Self:
          // In Self space the vector is a local point, scaled by multiplier and converted to world
          // space. The relative flag is not used here.
          t.position = t.position.Masked(t.TransformPoint(position * multiplier), mask);
          break;
      }
    }
    #endregion

  }

}
