/*
 * Action class with no members, so it only has the base Action behavior.
 */
namespace GameFlow
{
    [Help("en", "Evaluates the specified conditions.")]
    [Help("es", "Evalúa las condiciones especificadas.")]
    [UnityEngine.AddComponentMenu("")]
    public sealed class Evaluate : Action
    {
        
    }
}
