/*
 * Exposes the second of the local system time as a read-only int Variable, from 0 to 59.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "A built-in Variable that returns the second for the current time.")]
  [Help("es", "Una Variable integrada que devuelve el segundo de la hora actual.")]
  [AddComponentMenu("")]
  public sealed class BuiltinSecond : BuiltinVariable {
    public override int intValue {
      get { return DateTime.Now.Second; }
    }

    public override string stringValue {
      // The string form is zero-padded to two digits: second 7 gives "07", while 42 stays "42".
      get { return Convert.ToString(DateTime.Now.Second).PadLeft(2, '0'); }
    }

    protected sealed override Type GetVariableType() {
      return typeof(int);
    }

    protected sealed override string GetVariableId() {
      return "Second";
    }
  }
}
