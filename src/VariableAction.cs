/*
 * A value action that also keeps a serialized target variable.
 */
namespace GameFlow {
  using UnityEngine;

  public abstract class VariableAction : ValueAction {
    [SerializeField]
    Variable _variable;

    public Variable variable {
      get { return _variable; }
    }
  }
}
