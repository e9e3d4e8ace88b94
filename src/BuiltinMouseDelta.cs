/*
 * Exposes the mouse's relative movement as read-only Variables: the full delta as a Vector2 and
 * its X and Y parts as floats. All three read the same MouseDeltaController.delta value, so X and
 * Y match the components of the Vector2 read at the same moment, and all return zero outside play
 * mode.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the delta (relative movement) position of the mouse cursor.")]
  [Help("es", "Una Variable integrada que devuelve el delta (movimiento relativo) de la posición del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseDelta : BuiltinVariable {
    public override Vector2 vector2Value {
      // The controller is not touched outside play mode.
      get { return Application.isPlaying ? MouseDeltaController.delta : Vector2.zero; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(Vector2);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Delta";
    }
  }

  [Help("en", "A built-in Variable that returns the delta (relative movement) for the X coordinate of the mouse.")]
  [Help("es", "Una Variable integrada que devuelve el valor delta (movimiento relativo) de la coordenada X del raton.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseDeltaX : BuiltinVariable {
    public override float floatValue {
      // Takes only the x component of the shared delta; the Y variable below does the same with y.
      get { return Application.isPlaying ? MouseDeltaController.delta.x : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    /// <summary>
    /// Each id is distinct, so the three variables can be told apart in selectors.
    /// </summary>
    protected sealed override string GetVariableId() {
      return "Mouse Delta X";
    }
  }

  [Help("en", "A built-in Variable that returns the delta (relative movement) for the Y coordinate of the mouse.")]
  [Help("es", "Una Variable integrada que devuelve el valor delta (movimiento relativo) de la coordenada Y del raton.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseDeltaY : BuiltinVariable {
    public override float floatValue {
      get { return Application.isPlaying ? MouseDeltaController.delta.y : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Delta Y";
    }
  }
}
