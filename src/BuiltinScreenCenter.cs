/*
 * Exposes the midpoint of the screen in pixel coordinates as a read-only Vector2 Variable,
 * recomputed on each read.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the position of the screen center in Screen coords.")]
  [Help("es", "Una Variable integrada que devuelve la posición del centro de la pantalla en coordenadas de pantalla.")]
  [AddComponentMenu("")]
  public sealed class BuiltinScreenCenter : BuiltinVariable {
    public override Vector2 vector2Value {
      // Dividing by 2.0f keeps half pixels: a 1081 by 1080 screen gives (540.5, 540).
      get { return new Vector2(Screen.width / 2.0f, Screen.height / 2.0f); }
    }

    protected sealed override Type GetVariableType() {
      return typeof(Vector2);
    }

    protected sealed override string GetVariableId() {
      return "Screen Center";
    }
  }
}
