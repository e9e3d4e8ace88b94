/*
 * Copies the world position of a target Transform into the output variable. Nothing is written
 * when no output is set or no Transform resolves. The block defines no OnReset, so _target has no
 * default.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets the 3D world position of the specified object.")]
    [Help("es", "Devuelve la posición 3D en el mundo del objeto especificado.")]
    public sealed class GetPosition : Function
    {
        [SerializeField] private Transform _target;
        [SerializeField] private Variable _targetVar;

        protected override void OnExecute()
        {
            if (_output == null)
            {
                return;
            }
            // The variable takes precedence, and the field is used when no variable is set.
            Transform t = _targetVar.GetComponent<Transform>(_target);
            if (t != null)
            {
                _output.SetValue(t.position);
            }
        }
    }
}
