/*
 * Moves a transform to a random local position drawn per axis between min and max, each of which
 * may come from a Variable. OnExecute gathers the inherited target, space, relative, multiplier
 * and mask and hands them to the static Execute. Execute draws the vector and delegates the write
 * to SetLocalPosition.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Transform - Set Random Local Position.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the local position of the specified target to a random value.")]
    [Help("es", "Ajusta la posición local del objetivo especificado a un valor aleatorio.")]
    [AddComponentMenu("")]
    public sealed class SetRandomLocalPosition : TransformAction
    {
        // Variables //////////////////////////
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        [SerializeField]
        private Vector3 _min = Vector3.zero;
        [SerializeField]
        private Vector3 _max = new Vector3(10f, 10f, 10f);


        // Properties /////////////////////////
        public Vector3 min
        {
            get { return _minVar.GetValue(_min); }
        }

        public Vector3 max
        {
            get { return _maxVar.GetValue(_max); }
        }


        // Methods ////////////////////////////
        protected override void OnExecute()
        {
            var t = target;
            if (t == null) {
                return;
            }
            Execute(t, space, min, max, relative, multiplier, mask);
        }

        // Statics
        public static void Execute(Transform t, Space space, Vector3 min, Vector3 max, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null) {
                return;
            }
            // Each axis is drawn independently, so with the defaults 0 and 10 the result can be,
            // for example, (3.2, 9.7, 0.4). The draws run in x, y, z order, so results repeat once
            // SetRandomSeed fixes the seed.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);
            SetLocalPosition.Execute(t, space, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
