/*
 * Writes one property of a PointEffector2D, picked by _property. The effector is resolved from
 * _targetVar with _target as the fallback, and the action returns early when neither gives one.
 * Each property reads its own serialized default unless _valueVar supplies a value, and enum-typed
 * values are unboxed through object.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets a property of the specified PointEffector2D.")]
  [Help("es", "Modifica una propiedad del componente PointEffector2D especificado.")]
  [AddComponentMenu("")]
  public sealed class SetPointEffector2DProperty : Action {

    #region Public Enums
    public enum Property {
      AngularDrag,
      ColliderMask,
      DistanceScale,
      Drag,
      ForceMagnitude,
      ForceMode,
      ForceSource,
      ForceTarget,
      ForceVariation,
      UseColliderMask,
    }
    #endregion

    #region Private Fields
    [SerializeField] private PointEffector2D _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Per-property defaults. Only the one that matches _property is read.
    /// </summary>
    [SerializeField] private float _angularDragValue;
    [SerializeField] private LayerMask _colliderMaskValue;
    [SerializeField] private float _distanceScaleValue;
    [SerializeField] private float _dragValue;
    [SerializeField] private float _forceMagnitudeValue;
    /// <summary>
    /// Force source and force target share the EffectorSelection2D type but keep separate defaults.
    /// </summary>
    [SerializeField] private EffectorForceMode2D _forceModeValue;
    [SerializeField] private EffectorSelection2D _forceSourceValue;
    [SerializeField] private EffectorSelection2D _forceTargetValue;
    [SerializeField] private float _forceVariationValue;
    [SerializeField] private bool _useColliderMaskValue;
    /// <summary>
    /// Overrides whichever property is selected. The value must have that property's type.
    /// </summary>
    [SerializeField] private Variable _valueVar;
    #endregion

    #region Protected Methods
    protected override void OnReset() {
      // Defaults the target to a PointEffector2D on the same GameObject.
      _target = gameObject.GetComponent<PointEffector2D>();
    }

    protected override void OnExecute() {
      PointEffector2D pointEffector2D = _targetVar.GetComponent<PointEffector2D>(_target);
      if (pointEffector2D == null) {
        return;
      }

      switch (_property) {
        case Property.AngularDrag:
          pointEffector2D.angularDrag = _valueVar.GetValue(_angularDragValue);
          break;
        case Property.ColliderMask:
          // The LayerMask is turned into its int bits first, so layers 0 and 3 become 1 | 8 = 9.
          pointEffector2D.colliderMask = _valueVar.GetValue((int)_colliderMaskValue);
          break;
        case Property.DistanceScale:
          // distanceScale scales the distance the effector uses when it works out force falloff.
          pointEffector2D.distanceScale = _valueVar.GetValue(_distanceScaleValue);
          break;
        case Property.Drag:
          pointEffector2D.drag = _valueVar.GetValue(_dragValue);
          break;
        case Property.ForceMagnitude:
          pointEffector2D.forceMagnitude = _valueVar.GetValue(_forceMagnitudeValue);
          break;
        case Property.ForceMode:
          // These three enum cases cast through object so that the variable's result unboxes to
          // the enum type.
          pointEffector2D.forceMode = (EffectorForceMode2D)(object)_valueVar.GetValue(_forceModeValue);
          break;
        case Property.ForceSource:
          pointEffector2D.forceSource = (EffectorSelection2D)(object)_valueVar.GetValue(_forceSourceValue);
          break;
        case Property.ForceTarget:
          pointEffector2D.forceTarget = (EffectorSelection2D)(object)_valueVar.GetValue(_forceTargetValue);
          break;
        case Property.ForceVariation:
          pointEffector2D.forceVariation = _valueVar.GetValue(_forceVariationValue);
          break;
        case Property.UseColliderMask:
          pointEffector2D.useColliderMask = _valueVar.GetValue(_useColliderMaskValue);
          break;
      }
    }
    #endregion

  }

}
