/*
 * Changes one global physics setting, chosen by _property, from a typed serialized default or from
 * _valueVar. Because these are static Physics properties, the change affects the physics of the
 * whole running scene rather than one object.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets a property of the global Physics Settings.")]
  [Help("es", "Modifica una propiedad de los ajustes globales de Física.")]
  [AddComponentMenu("")]
  public sealed class SetPhysicsProperty : Action {

    #region Public Enums
    public enum Property {

      BounceThreshold,
      Gravity,
      DefaultSolverIterations,

    }
    #endregion

    #region Private Fields
    [SerializeField]
    private Property _property = Property.Gravity;
    [SerializeField]
    private float _floatValue;
    [SerializeField]
    private int _intValue;
    [SerializeField]
    private Vector3 _vector3Value = new Vector3(0f, -9.81f, 0f);
    [SerializeField]
    private Variable _valueVar;
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      switch (_property) {
        case Property.BounceThreshold:
          // Only the field whose type matches the selected property is read; the other two are
          // ignored.
          Physics.bounceThreshold = _valueVar.GetValue(_floatValue);
          break;
        case Property.Gravity:
          Physics.gravity = _valueVar.GetValue(_vector3Value);
          break;
        case Property.DefaultSolverIterations:
          Physics.defaultSolverIterations = _valueVar.GetValue(_intValue);
          break;
      }
    }
    #endregion

  }

}
