/*
 * Base for read-only Variables whose values are computed by subclasses, which supply a type and a
 * fixed id; the base uses that id for display and selection and refuses renaming.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [HideInSelector]
  public abstract class BuiltinVariable : Variable {
    protected abstract Type GetVariableType();
    protected abstract string GetVariableId();

    protected BuiltinVariable() {
    }

    public sealed override bool isReadOnly {
      get { return true; }
    }

    public sealed override string id {
      get { return GetVariableId(); }
    }

    protected override void OnReset() {
      // The type comes from the subclass on reset rather than from an edited setting.
      type = GetVariableType();
    }

    public override string GetIdForControls() {
      return GetVariableId();
    }

    public override string GetIdForSelectors() {
      return GetVariableId();
    }

    public override bool AcceptsRename() {
      return false;
    }
  }
}
