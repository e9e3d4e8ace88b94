/*
 * Exposes the screen or window size in pixels as a read-only Vector2 Variable, read from
 * Screen.width and Screen.height on each access, so a resize shows up on the next read.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the current screen size.")]
  [Help("es", "Una Variable integrada que devuelve la resolución actual de la pantalla.")]
  [AddComponentMenu("")]
  public sealed class BuiltinScreenSize : BuiltinVariable {
    public override Vector2 vector2Value {
      get { return new Vector2((float)Screen.width, (float)Screen.height); }
    }

    protected sealed override Type GetVariableType() {
      return typeof(Vector2);
    }

    protected sealed override string GetVariableId() {
      return "Screen Size";
    }
  }
}
