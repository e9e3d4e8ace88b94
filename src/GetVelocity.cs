using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the velocity of the object containing the specified Rigidbody component.</summary>
    [Help("en", "Gets the velocity of the object containing the specified Rigidbody component.")]
    [Help("es", "Obtiene la velocidad del objeto que contiene al Rigidbody especificado.")]
    [AddComponentMenu("")]
    public sealed class GetVelocity : Function
    {
        [SerializeField] private Rigidbody _target;
        [SerializeField] private Variable _targetVar;

        protected override void OnReset()
        {
            // OnReset runs when the node is added or reset, so by default the node reads the
            // Rigidbody on its own GameObject.
            _target = gameObject.GetComponent<Rigidbody>();
        }

        protected override void OnExecute()
        {
            if (_output == null) return;

            // The variable takes precedence, and _target is passed as the fallback value.
            Rigidbody source = _targetVar.GetComponent<Rigidbody>(_target);

            // With no Rigidbody found, the output keeps its previous value.
            if (source != null)
            {
                _output.SetValue(source.velocity);
            }
        }
    }
}
