/*
 * Sets a transform's local rotation from a random Vector3 drawn per axis between min and max, each
 * optionally taken from a Variable. OnExecute passes the inherited target, space, relative,
 * multiplier and mask to the static Execute. Execute draws the three values and leaves the write
 * to SetLocalRotation.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Transform - Set Random Local Rotation.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the local rotation of the specified target to a random Vector3 value.")]
    [Help("es", "Ajusta la rotación local del objetivo especificado a un valor Vector3 aleatorio.")]
    [AddComponentMenu("")]
    public sealed class SetRandomLocalRotation : TransformAction
    {
        // Variables //////////////////////////
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        [SerializeField]
        private Vector3 _min = Vector3.zero;
        /// <summary>
        /// The default upper bound stops just short of 360, so each axis falls in 0 to 359.99
        /// rather than reaching a full turn.
        /// </summary>
        [SerializeField]
        private Vector3 _max = new Vector3(359.99f, 359.99f, 359.99f);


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
            // Axes are drawn independently in x, y, z order from UnityEngine.Random, so a fixed
            // seed reproduces the same triple.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);
            SetLocalRotation.Execute(t, space, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
