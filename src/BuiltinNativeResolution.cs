/*
 * Exposes the display's current resolution as a read-only Vector2 Variable.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the native resolution of the current screen.")]
  [Help("es", "Una Variable integrada que devuelve la resolución nativa de la pantalla en uso.")]
  [AddComponentMenu("")]
  public sealed class BuiltinNativeResolution : BuiltinVariable {
    public override Vector2 vector2Value {
      get {
        // Screen.currentResolution describes the monitor mode rather than the game window, so in
        // windowed play it can differ from the Screen Size variable.
        return new Vector2(Screen.currentResolution.width,
                           Screen.currentResolution.height);
      }
    }

    protected sealed override Type GetVariableType() {
      return typeof(Vector2);
    }

    protected sealed override string GetVariableId() {
      return "Native Resolution";
    }
  }
}
