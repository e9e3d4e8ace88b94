/*
 * Turns off physics contacts between two 3D colliders or between two layers, as selected by
 * _between. Each operand is resolved through its paired Variable field, with the serialized value
 * passed as the default. The static Execute overloads make the Physics call and can be used
 * without an instance. The setting is only ever switched on here, never cleared.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Makes the collision detection system ignore all collisions between the specified layers or Colliders.")]
    [Help("es", "Indica al sistema de detección de colisiones que ingnore las colisiones entre las capas o Colliders especificados.")]
    [AddComponentMenu("")]
    public sealed class IgnoreCollision : Action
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
        private Collider _collider1 = null;

        [UnityEngine.SerializeField]
        private Variable _collider1Var = null;

        [UnityEngine.SerializeField]
        private Collider _collider2 = null;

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
                    Collider collider1 = _collider1Var.GetComponent<Collider>(_collider1);
                    Collider collider2 = _collider2Var.GetComponent<Collider>(_collider2);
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

        public static void Execute(Collider collider1, Collider collider2)
        {
            // If either collider is missing, the call does nothing instead of passing null to
            // Physics.
            if(collider1 == null || collider2 == null)
            {
                return;
            }

            Physics.IgnoreCollision(collider1, collider2, true);
        }

        public static void Execute(int layer1, int layer2)
        {
            // This changes a project-wide layer setting: it covers every collider in the two
            // layers and outlasts this action. Valid layer indices run from 0 to 31.
            Physics.IgnoreLayerCollision(layer1, layer2, true);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
