/*
 * A timed action that also exposes a serialized output variable.
 */
namespace GameFlow {
  using UnityEngine;

  public abstract class TimeFunction : TimeAction {
    [SerializeField]
    protected Variable _output;

    public Variable output {
      get { return _output; }
    }
  }
}
