/*
 * Sets the ignorePause flag of a Program, which is resolved from a variable with the serialized
 * reference as the fallback. The flag is written only in play mode.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets a property of the specified Program.")]
  [Help("es", "Modifica una propiedad del programa (Program) especificado.")]
  [AddComponentMenu("")]
  public sealed class SetProgramProperty : Action {

    #region Public Enums
    public enum Property {
      IgnorePause
    }
    #endregion

    #region Private Fields
    [SerializeField] private Program _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private Property _property;
    [SerializeField] private bool _ignorePauseValue;
    [SerializeField] private Variable _valueVar;
    #endregion

    #region Protected Methods
    protected override void OnReset() {
      // Defaults the target to a Program on the same GameObject.
      _target = gameObject.GetComponent<Program>();
    }

    protected override void OnExecute() {
      Program program = _targetVar.GetComponent<Program>(_target);
      if (program == null) return;
      switch (_property) {
        case Property.IgnorePause:
          // Outside play mode the value is not written, so edit-time runs leave the Program
          // unchanged.
          if (Application.isPlaying) {
            program.ignorePause = _valueVar.GetValue(_ignorePauseValue);
          }
          break;
      }
    }

    protected override void OnDelegate() {
      // When run as a delegate, the action calls Skip instead of executing.
      Skip();
    }
    #endregion

  }

}
