/*
 * Event base holding the Variable it concerns in a public field.
 */
namespace GameFlow {
  public abstract class VariableEvent : GFEvent {
    public Variable variable;
  }
}
