/*
 * Exposes the cursor position in screen pixels as read-only Variables: the point as a Vector2 and
 * each coordinate as a float. Each read queries Input.mousePosition afresh, and all return zero
 * outside play mode.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the current position of the mouse cursor.")]
  [Help("es", "Una Variable integrada que devuelve la posición actual del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMousePosition : BuiltinVariable {
    public override Vector2 vector2Value {
      // Input.mousePosition is a Vector3 whose z is always 0; the implicit conversion to Vector2
      // drops it, and the Vector3.zero fallback is converted the same way.
      get { return Application.isPlaying ? Input.mousePosition : Vector3.zero; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(Vector2);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Position";
    }
  }

  [Help("en", "A built-in Variable that returns the X coord. of the current position of the mouse cursor.")]
  [Help("es", "Una Variable integrada que devuelve la coord. X de la posición actual del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMousePositionX : BuiltinVariable {
    public override float floatValue {
      // Pixel coordinates start at the bottom-left corner, so on a 1920 by 1080 screen the
      // top-left corner reads x 0 and y about 1080.
      get { return Application.isPlaying ? Input.mousePosition.x : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Position X";
    }
  }

  [Help("en", "A built-in Variable that returns the Y coord. of the current position of the mouse cursor.")]
  [Help("es", "Una Variable integrada que devuelve la coord. Y de la posición actual del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMousePositionY : BuiltinVariable {
    public override float floatValue {
      get { return Application.isPlaying ? Input.mousePosition.y : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Position Y";
    }
  }
}
