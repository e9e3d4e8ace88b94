/*
 * Sets a transform's rotation from a random Vector3 drawn per axis between min and max, either of
 * which may come from a Variable. OnExecute collects the inherited target, space, relative,
 * multiplier and mask. The static Execute then draws the vector and hands the write to
 * SetRotation.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Transform - Set Random Rotation.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the rotation of the specified target to a random Vector3 value.")]
    [Help("es", "Ajusta la rotación del objetivo especificado a un valor Vector3 aleatorio.")]
    [AddComponentMenu("")]
    public sealed class SetRandomRotation : TransformAction
    {
        // Variables /////////////////////////
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        [SerializeField]
        private Vector3 _min = Vector3.zero;
        /// <summary>
        /// The defaults give each axis a range of 0 to 359.99, stopping just below a full 360.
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
            if (t == null) {
                return;
            }
            // The min and max properties are each evaluated once in OnExecute, so all three axes
            // use the same bounds for this run.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);
            SetRotation.Execute(t, space, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
