/*
 * Turns off 2D physics contacts between two Collider2D components or between two layers, as
 * selected by _between. Each operand is resolved through its paired Variable field, with the
 * serialized value passed as the default. The static Execute overloads make the Physics2D call and
 * can be used without an instance. Collisions are only ever disabled here, never re-enabled.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Makes the collision detection system ignore all collisions between the specified layers or Collider2D.")]
    [Help("es", "Indica al sistema de detección de colisiones que ingnore las colisiones entre las capas o Collider2D especificados.")]
    [AddComponentMenu("")]
    public sealed class IgnoreCollision2D : Action
    {
        /// <summary>
        /// Selects which pair of fields OnExecute reads; the other pair is ignored.
        /// </summary>
        public enum Between
        {
            Colliders,
            Layers
        };

        [UnityEngine.SerializeField]
        private Between _between = default(Between);

        [UnityEngine.SerializeField]
        private Collider2D _collider1 = null;

        [UnityEngine.SerializeField]
        private Variable _collider1Var = null;

        [UnityEngine.SerializeField]
        private Collider2D _collider2 = null;

        [UnityEngine.SerializeField]
        private Variable _collider2Var = null;

        [UnityEngine.SerializeField]
        private int _layer1 = default(int);

        [UnityEngine.SerializeField]
        private Variable _layer1Var = null;

        [UnityEngine.SerializeField]
        private int _layer2 = default(int);

        [UnityEngine.SerializeField]
        private Variable _layer2Var = null;

        protected override void OnExecute()
        {
            switch(_between)
            {
                case Between.Colliders:
                {
                    Collider2D collider1 = _collider1Var.GetComponent<Collider2D>(_collider1);
                    Collider2D collider2 = _collider2Var.GetComponent<Collider2D>(_collider2);
                    Execute(collider1, collider2);
                    break;
                }
                case Between.Layers:
                {
                    int layer1 = _layer1Var.GetValue(_layer1);
                    int layer2 = _layer2Var.GetValue(_layer2);
                    Execute(layer1, layer2);
                    break;
                }
            }
        }

        public static void Execute(Collider2D collider1, Collider2D collider2)
        {
            // If either collider is missing, the call does nothing instead of passing null to
            // Physics2D.
            if(collider1 == null || collider2 == null)
            {
                return;
            }

            Physics2D.IgnoreCollision(collider1, collider2, true);
        }

        public static void Execute(int layer1, int layer2)
        {
            // This changes the global 2D layer collision setting for every Collider2D in both
            // layers, and it lasts beyond this action. Valid layer indices run from 0 to 31.
            Physics2D.IgnoreLayerCollision(layer1, layer2, true);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
