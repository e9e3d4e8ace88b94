/*
 * Exposes the current month from the local system clock as a read-only int Variable, in the range
 * 1 to 12, read anew on every access.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the month number for the current date.")]
  [Help("es", "Una Variable integrada que devuelve el número del mes actual.")]
  [AddComponentMenu("")]
  public sealed class BuiltinMonth : BuiltinVariable {
    public override int intValue {
      get { return DateTime.Now.Month; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(int);
    }

    protected sealed override string GetVariableId() {
      return "Month";
    }
  }
}
