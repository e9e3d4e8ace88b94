/*
 * Provides three read-only Variables over the legacy Input mouse axes: both axes as a Vector2, and
 * each axis as a float. Values are sampled when read, and the axes are only queried while the
 * application is playing.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the current value of the Mouse input axis, both horizontal and vertical.")]
  [Help("es", "Una Variable integrada que devuelve el valor actual de los ejes horizontal y vertical de entrada del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseAxis : BuiltinVariable {
    public override Vector2 vector2Value {
      get {
        // Outside play mode the getter returns whatever the shared vector last held, which is zero
        // until a play-mode read has stored values.
        if (Application.isPlaying) {
          axis.x = Input.GetAxis("Mouse X");
          axis.y = Input.GetAxis("Mouse Y");
        }
        return axis;
      }
    }

    protected sealed override Type GetVariableType() {
      return typeof(Vector2);
    }

    /// <summary>
    /// The id also serves as the name shown in controls and selectors, through BuiltinVariable.
    /// </summary>
    protected sealed override string GetVariableId() {
      return "Mouse Axis";
    }

    /// <summary>
    /// Static, so every instance shares one vector, and each read overwrites both components for
    /// all of them.
    /// </summary>
    private static Vector2 axis = Vector2.zero;
  }

  [Help("en", "A built-in Variable that returns the current value of the horizontal input axis of the Mouse.")]
  [Help("es", "Una Variable integrada que devuelve el valor actual del eje de entrada horizontal del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseAxisX : BuiltinVariable {
    public override float floatValue {
      // Outside play mode this returns 0 instead of querying Input.
      get { return Application.isPlaying ? Input.GetAxis("Mouse X") : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Axis X";
    }
  }

  [Help("en", "A built-in Variable that returns the current value of the vertical input axis of the Mouse.")]
  [Help("es", "Una Variable integrada que devuelve el valor actual del eje de entrada vertical del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseAxisY : BuiltinVariable {
    public override float floatValue {
      get { return Application.isPlaying ? Input.GetAxis("Mouse Y") : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Axis Y";
    }
  }
}
