/*
 * Copies the world position of a source Transform into the output as a Vector2. Nothing is written
 * without an output or a resolved Transform.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets the 2D world position of the specified object.")]
    [Help("es", "Devuelve la posición 2D en el mundo del objeto especificado.")]
    public sealed class GetPosition2D : Function
    {
        [SerializeField] private Transform _source;
        [SerializeField] private Variable _sourceVar;

        protected override void OnExecute()
        {
            if (_output == null)
            {
                return;
            }
            // The variable takes precedence, and the field is used when no variable is set.
            Transform t = _sourceVar.GetComponent<Transform>(_source);
            if (t != null)
            {
                // The Vector2 conversion drops z, so a position of (3, 4, 5) is written as (3, 4).
                _output.SetValue((Vector2)t.position);
            }
        }
    }
}
