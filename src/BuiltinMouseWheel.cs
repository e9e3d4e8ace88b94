/*
 * Exposes the mouse scroll amount as a read-only float Variable, sampled from the legacy "Mouse
 * ScrollWheel" axis on each read.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the amount of scrolling applied on the mouse wheel.")]
  [Help("es", "Una Variable integrada que devuelve la cantidad de desplazamiento aplicada a la rueda del ratón.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMouseWheel : BuiltinVariable {
    public override float floatValue {
      // Outside play mode 0 is returned without querying Input.
      get { return Application.isPlaying ? Input.GetAxis("Mouse ScrollWheel") : 0.0f; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(float);
    }

    protected sealed override string GetVariableId() {
      return "Mouse Wheel";
    }
  }
}
