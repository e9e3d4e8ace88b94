/*
 * Computes a world position displaced from an origin Transform by a fixed vector and stores it in
 * the output. The origin and offset properties each read their variable with the serialized field
 * as the fallback. OnReset seeds the origin with this GameObject's own Transform.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets an offset of the specified object.")]
    [Help("es", "Devuelve una posición relativa al objeto especificado.")]
    public sealed class GetOffset : Function
    {
        [SerializeField] private Transform _origin;
        [SerializeField] private Variable _originVar;
        [SerializeField] private Vector3 _offset;
        [SerializeField] private Variable _offsetVar;

        public Transform origin
        {
            get { return _originVar.GetComponent<Transform>(_origin); }
        }

        public Vector3 offset
        {
            get { return _offsetVar.GetValue(_offset); }
        }

        protected override void OnReset()
        {
            _origin = gameObject.GetComponent<Transform>();
        }

        protected override void OnExecute()
        {
            if (_output == null)
            {
                return;
            }
            Transform t = origin;
            if (t == null)
            {
                return;
            }
            // The offset is added along world axes, not the origin's local axes. An origin at (1,
            // 0, 0) with offset (0, 2, 0) gives (1, 2, 0) whatever the origin's rotation.
            _output.SetValue(origin.position + offset);
        }
    }
}
