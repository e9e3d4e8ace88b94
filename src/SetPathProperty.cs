/*
 * Writes one property of a Path component: its path type, subdivision count, closed flag or color.
 * The choice is made by _property, and each property has its own serialized default, which
 * _valueVar can override.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets a property of the specified Path component.")]
  [Help("es", "Modifica una propiedad del componente Path especificado.")]
  [AddComponentMenu("")]
  public sealed class SetPathProperty : Action {

    #region Public Enums
    /// <summary>
    /// Each member selects one of the switch cases in OnExecute.
    /// </summary>
    public enum Property {
      PathType,
      Subdivisions,
      Closed,
      Color,
    }
    #endregion

    #region Private Fields
    [SerializeField]
    private Path _target;
    [SerializeField]
    private Variable _targetVar;
    [SerializeField]
    private Property _property;
    /// <summary>
    /// Per-property defaults. Only the one that matches _property is read.
    /// </summary>
    [SerializeField]
    private PathType _pathTypeValue;
    [SerializeField]
    private int _intValue;
    [SerializeField]
    private bool _boolValue;
    [SerializeField]
    private Color _colorValue;
    [SerializeField]
    private Variable _valueVar;
    #endregion

    #region Protected Methods
    /// <summary>
    /// Unlike the other property setters, reset does not pick a Path from the same GameObject.
    /// </summary>
    protected override void OnReset() {
    }

    protected override void OnExecute() {
      // The variable's Path is used first; the serialized Path is the fallback.
      Path path = _targetVar.GetComponent<Path>(_target);
      // With no Path from either source, nothing is changed.
      if (path == null) return;
      switch (_property) {
        case Property.PathType:
          // Casting through object unboxes the variable's result to PathType.
          path.pathType = (PathType)(object)_valueVar.GetValue(_pathTypeValue);
          break;
        case Property.Subdivisions:
          path.subdivisions = _valueVar.GetValue(_intValue);
          break;
        case Property.Closed:
          path.closed = _valueVar.GetValue(_boolValue);
          break;
        case Property.Color:
          path.color = _valueVar.GetValue(_colorValue);
          break;
      }
    }
    #endregion

  }

}
