/*
 * Exposes the current year from the local system clock as a read-only int Variable, read anew on
 * every access, so a change of year shows up without a restart.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the year for the current date.")]
  [Help("es", "Una Variable integrada que devuelve el año de la fecha actual.")]
  [AddComponentMenu("")]
  public sealed class BuiltinYear : BuiltinVariable {
    public override int intValue {
      get { return DateTime.Now.Year; }
    }

    protected sealed override Type GetVariableType() {
      return typeof(int);
    }

    protected sealed override string GetVariableId() {
      return "Year";
    }
  }
}
