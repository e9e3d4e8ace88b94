/*
 * Writes the linear velocity of a Rigidbody2D to the output as a Vector2. It does nothing when
 * there is no output or no body can be found.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the velocity of the object containing the specified Rigidbody2D component.</summary>
    [Help("en", "Gets the velocity of the object containing the specified Rigidbody2D component.")]
    [Help("es", "Obtiene la velocidad del objeto que contiene al Rigidbody2D especificado.")]
    [AddComponentMenu("")]
    public sealed class GetVelocity2D : Function
    {
        [SerializeField] private Rigidbody2D _source;
        [SerializeField] private Variable _sourceVar;

        protected override void OnReset()
        {
            // Defaults the source to the Rigidbody2D on this same GameObject; GetComponent gives
            // null if it has none.
            _source = gameObject.GetComponent<Rigidbody2D>();
        }

        protected override void OnExecute()
        {
            if (_output == null) return;

            // The body is looked up through _sourceVar, and the directly assigned _source is
            // passed as the fallback value.
            Rigidbody2D source = _sourceVar.GetComponent<Rigidbody2D>(_source);

            if (source != null)
            {
                _output.SetValue(source.velocity);
            }
        }
    }
}
