/*
 * Overrides the runtime platform recorded in Platform.current, with a value taken from a variable
 * or from the serialized default.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets the runtime platform.")]
  [Help("es", "Establece la plataforma de ejecución.")]
  [AddComponentMenu("")]
  public sealed class SetPlatform : Action {

    #region Private Fields
    [SerializeField] private RuntimePlatform _platform;
    [SerializeField] private Variable _platformVar;
    #endregion

    #region Protected Methods
    protected override void OnReset() {
      // Starts from the platform the code is running on now.
      _platform = Application.platform;
    }

    protected override void OnExecute() {
      Platform.current = (RuntimePlatform)(object)
          _platformVar.GetValue(_platform);
    }

    /// <summary>
    /// When run as a delegate, the action calls Skip and does not change the platform.
    /// </summary>
    protected override void OnDelegate() {
      Skip();
    }
    #endregion

  }

}
