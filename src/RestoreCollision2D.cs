/*
 * Re-enables 2D physics contact either between two given Collider2D components or between two
 * layers, as chosen by _between. OnExecute resolves the matching pair of inputs through their
 * Variable fields and calls the matching static Execute overload. Both overloads pass false as the
 * ignore flag to Unity's Physics2D API, which undoes an earlier ignore.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Restores the detection of collisions between the specified layers or Collider2D.")]
    [Help("es", "Restaura la detección de colisiones entre las capas o Collider2D especificados.")]
    public sealed class RestoreCollision2D : Action
    {
        /// <summary>
        /// Colliders reads only the two Collider2D fields, and Layers reads only the two layer
        /// indices; the other pair is left unused.
        /// </summary>
        public enum Between { Colliders, Layers };

        [SerializeField] private Between _between = Between.Colliders;
        [SerializeField] private Collider2D _collider1 = null;
        [SerializeField] private Variable _collider1Var = null;
        [SerializeField] private Collider2D _collider2 = null;
        [SerializeField] private Variable _collider2Var = null;
        [SerializeField] private int _layer1 = 0;
        [SerializeField] private Variable _layer1Var = null;
        [SerializeField] private int _layer2 = 0;
        [SerializeField] private Variable _layer2Var = null;

        protected override void OnExecute()
        {
            switch (_between)
            {
                case Between.Colliders:
                    Collider2D collider1 = _collider1Var.GetComponent<Collider2D>(_collider1);
                    Collider2D collider2 = _collider2Var.GetComponent<Collider2D>(_collider2);
                    Execute(collider1, collider2);
                    break;
                case Between.Layers:
                    int layer1 = _layer1Var.GetValue(_layer1);
                    int layer2 = _layer2Var.GetValue(_layer2);
                    Execute(layer1, layer2);
                    break;
                default:
                    break;
            }
        }

        public static void Execute(Collider2D collider1, Collider2D collider2)
        {
            // Both colliders are required; if either is null, Physics2D.IgnoreCollision is not
            // called.
            if (collider1 == null || collider2 == null)
            {
                return;
            }

            Physics2D.IgnoreCollision(collider1, collider2, false);
        }

        public static void Execute(int layer1, int layer2)
        {
            // Layer indices are passed on unchecked. This changes the global 2D layer collision
            // setting, so it affects every Collider2D on those two layers.
            Physics2D.IgnoreLayerCollision(layer1, layer2, false);
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
