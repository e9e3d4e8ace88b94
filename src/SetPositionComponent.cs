/*
 * Changes a single axis of a Transform's position, chosen by component, in world or local space.
 * Both the axis and the value can come from variables, and the relative flag and multiplier come
 * from the TransformAction base.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets the value of a component of the position of the specified Transform.")]
  [Help("es", "Modifica el valor de una componente de la posición del Transform especificado.")]
  [AddComponentMenu("")]
  public sealed class SetPositionComponent : TransformAction {

    #region Private Fields
    [SerializeField] private Vector3Component _component;
    [SerializeField] private Variable _componentVar;
    [SerializeField] private Variable _valueVar;
    /// <summary>
    /// A new component defaults to a value of 1.
    /// </summary>
    [SerializeField] private float _value = 1f;
    #endregion

    #region Public Properties
    public Vector3Component component {
      // Casting through object unboxes the variable's result to Vector3Component.
      get { return (Vector3Component)(object)_componentVar.GetValue(_component); }
    }

    public float value {
      get { return _valueVar.GetValue(_value); }
    }
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      Execute(target, space, component, value, relative, multiplier);
    }

    public static void Execute(
        Transform t, Space space, Vector3Component component,
        float value, bool relative, float multiplier) {
      if (t == null) return;
      switch (space) {
        case Space.World:
          Vector3 pw = t.position;
          switch (component) {
            case Vector3Component.X:
              // Relative mode adds the scaled value: an x of 2 plus 3 times 2 gives 8. Absolute
              // mode ignores the multiplier.
              pw.x = !relative ? value : pw.x + value * multiplier;
              break;
            case Vector3Component.Y:
              pw.y = !relative ? value : pw.y + value * multiplier;
              break;
            case Vector3Component.Z:
              pw.z = !relative ? value : pw.z + value * multiplier;
              break;
          }
          t.position = pw;
          break;
        case Space.Self:
          // Starting from the current position leaves the object where it is if the axis matches
          // no case.
          pw = t.position;
          switch (component) {
            case Vector3Component.X:
              // In Self space the object moves to a point along one of its own axes, measured from
              // its own origin. Because TransformPoint applies rotation and scale, a value of 2 on
              // a transform scaled by 2 moves it 4 world units, and the other two local axes go to
              // 0.
              pw = t.TransformPoint(value * multiplier, 0f, 0f);
              break;
            case Vector3Component.Y:
              pw = t.TransformPoint(0f, value * multiplier, 0f);
              break;
            case Vector3Component.Z:
              pw = t.TransformPoint(0f, 0f, value * multiplier);
              break;
          }
          t.position = pw;
          break;
      }
    }
    #endregion

  }

}
