/*
 * Writes one property of a PlatformEffector2D, picked by _property. The target is resolved from
 * _targetVar with _target as the fallback, and the action stops if neither gives an effector. Each
 * property reads its own serialized default unless _valueVar supplies a value.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets a property of the specified Platform.")]
  [Help("es", "Modifica una propiedad del componente Platform especificado.")]
  [AddComponentMenu("")]
  public sealed class SetPlatformEffector2DProperty : Action {

    #region Public Enums

    public enum Property {
      ColliderMask,
      SideAngleVariance,
      UseColliderMask,
      UseOneWay,
      UseSideBounce,
      UseSideFriction,
    }
    #endregion

    #region Private Fields
    [SerializeField] private PlatformEffector2D _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Stored as a LayerMask so that layers can be picked, then converted to an int bit mask when
    /// it is applied.
    /// </summary>
    [SerializeField] private LayerMask _colliderMaskValue;
    [SerializeField] private float _sideAngleVarianceValue;
    [SerializeField] private bool _useColliderMaskValue;
    [SerializeField] private bool _useOneWayValue;
    [SerializeField] private bool _useSideBounceValue;
    [SerializeField] private bool _useSideFrictionValue;

    /// <summary>
    /// Overrides whichever property is selected. Its value must match that property's type.
    /// </summary>
    [SerializeField] private Variable _valueVar;
    #endregion

    #region Protected Methods
    protected override void OnReset() {
      // Defaults the target to an effector on the same GameObject.
      _target = gameObject.GetComponent<PlatformEffector2D>();
    }

    protected override void OnExecute() {
      PlatformEffector2D platformEffector2D = _targetVar.GetComponent<PlatformEffector2D>(_target);
      if (platformEffector2D == null) return;
      switch (_property) {
        case Property.ColliderMask:
          // The LayerMask becomes its int bit pattern before the lookup. Layers 0 and 8 give 1 |
          // 256 = 257, which is written to colliderMask.
          platformEffector2D.colliderMask = _valueVar.GetValue((int)_colliderMaskValue);
          break;
        case Property.SideAngleVariance:
          // SideAngleVariance is written to sideArc, the angle of the effector's side arc in
          // degrees.
          platformEffector2D.sideArc = _valueVar.GetValue(_sideAngleVarianceValue);
          break;
        case Property.UseColliderMask:
          platformEffector2D.useColliderMask = _valueVar.GetValue(_useColliderMaskValue);
          break;
        case Property.UseOneWay:
          platformEffector2D.useOneWay = _valueVar.GetValue(_useOneWayValue);
          break;
        case Property.UseSideBounce:
          platformEffector2D.useSideBounce = _valueVar.GetValue(_useSideBounceValue);
          break;
        case Property.UseSideFriction:
          platformEffector2D.useSideFriction = _valueVar.GetValue(_useSideFrictionValue);
          break;
      }
    }
    #endregion

  }

}
