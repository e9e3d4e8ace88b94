/*
 * Sets a transform's scale to a random Vector3 drawn per axis between min and max, each optionally
 * taken from a Variable. Unlike the position and rotation variants, neither OnExecute nor the
 * static Execute passes a space. SetScale.Execute receives only the vector with relative,
 * multiplier and mask.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Transform - Set Random Scale.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the scale of the specified target to a random Vector3 value.")]
    [Help("es", "Ajusta la escala del objetivo especificado a un valor Vector3 aleatorio.")]
    [AddComponentMenu("")]
    public sealed class SetRandomScale : TransformAction
    {
        // Variables /////////////////////////
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        /// <summary>
        /// With the default bounds, each axis can be any value from 0 to 10, independently of the
        /// others.
        /// </summary>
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
            // target is read once and checked here, so Execute's own null check is only reached by
            // direct calls.
            Execute(t, min, max, relative, multiplier, mask);
        }

        // Statics
        public static void Execute(Transform t, Vector3 min, Vector3 max, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null) {
                return;
            }
            var x = Random.Range(min.x, max.x);
            var y = Random.Range(min.y, max.y);
            var z = Random.Range(min.z, max.z);
            SetScale.Execute(t, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
