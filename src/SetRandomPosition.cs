/*
 * Moves a transform to a random position drawn per axis between min and max, each of which may
 * come from a Variable. OnExecute resolves the inherited target and settings and passes them to
 * the static Execute. Execute can also be called directly, and it hands the drawn vector to
 * SetPosition.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Transform - Set Random Position.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the position of the specified target to a random Vector3 value.")]
    [Help("es", "Ajusta la posición del objetivo especificado a un valor Vector3 aleatorio.")]
    [AddComponentMenu("")]
    public sealed class SetRandomPosition : TransformAction
    {
        // Variables /////////////////////////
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


        // Methods /////////////////////////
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
            // Execute repeats the null check because callers outside OnExecute can reach it
            // directly.
            if (t == null) {
                return;
            }
            // With the defaults 0 and 10, every axis lands anywhere from 0 to 10, drawn
            // independently.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);
            SetPosition.Execute(t, space, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
