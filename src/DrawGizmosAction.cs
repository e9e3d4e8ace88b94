/*
 * Abstract base for gizmo-drawing actions, adding only a protected constructor.
 */
namespace GameFlow
{
    public abstract class DrawGizmosAction : Action
    {
        protected DrawGizmosAction() { }
    }
}
