/*
 * Sets Platform.type from a variable, or from the serialized default when the variable gives none.
 */
using UnityEngine;
namespace GameFlow {

  [Help("en", "Sets the runtime platform type.")]
  [Help("es", "Establece el tipo de plataforma de ejecución.")]
  [AddComponentMenu("")]
  public sealed class SetPlatformType : Action {

    #region Private Fields
    [SerializeField] private PlatformType _type;
    [SerializeField] private Variable _typeVar;
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      // Casting through object unboxes the variable's result to PlatformType.
      Platform.type = (PlatformType)(object)
          _typeVar.GetValue(_type);
    }

    /// <summary>
    /// When run as a delegate, the action calls Skip instead of setting the type.
    /// </summary>
    protected override void OnDelegate() {
      Skip();
    }
    #endregion

  }

}
