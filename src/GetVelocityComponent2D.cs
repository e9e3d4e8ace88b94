using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets a component of the velocity vector of the specified Rigidbody2D.</summary>
    [Help("en", "Gets a component of the velocity vector of the specified Rigidbody2D.")]
    [Help("es", "Lee una componente del vector de velocidad del Rigidbody2D especificado.")]
    [AddComponentMenu("")]
    public sealed class GetVelocityComponent2D : Function
    {
        [SerializeField] private Rigidbody2D _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Vector2Component _component;

        protected override void OnReset()
        {
            // By default the node reads the Rigidbody2D on its own GameObject.
            _source = gameObject.GetComponent<Rigidbody2D>();
        }

        protected override void OnExecute()
        {
            // The variable takes precedence; the direct field is used when no variable is set.
            Rigidbody2D source = _sourceVar.GetComponent<Rigidbody2D>(_source);

            // With no Rigidbody2D found, the output is left unchanged and _output is never
            // touched.
            if (source == null) return;

            // Only the X or Y axis is written as a float; other values write nothing.
            switch (_component)
            {
                case Vector2Component.X:
                    _output.SetValue(source.velocity.x);
                    break;

                case Vector2Component.Y:
                    _output.SetValue(source.velocity.y);
                    break;
            }
        }
    }
}
