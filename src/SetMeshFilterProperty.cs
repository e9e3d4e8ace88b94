/*
 * This action assigns a Mesh to either the mesh or the sharedMesh member of a MeshFilter resolved
 * from _targetVar and _target. OnReset fills the target from the same GameObject, and a null
 * target ends the run without changes.
 */
using UnityEngine;

namespace GameFlow
{
    // Properties ____________________________________________________________________
    [Help("en", "Sets a property of the specified MeshFilter.")]
    [Help("es", "Modifica una propiedad del componente MeshFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class SetMeshFilterProperty : Action
    {
        public enum Property
        {
            Mesh,
            SharedMesh
        }
        [SerializeField]
        private MeshFilter _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        [SerializeField]       
        private Mesh _meshValue;
        [SerializeField]
        private Mesh _sharedMeshValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<MeshFilter>();
        }
        
        protected override void OnExecute()
        {
            MeshFilter f = _targetVar.GetComponent(_target);

            if (f == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.Mesh:
                    // Each case has its own Mesh field. A value that is not a Mesh assigns null
                    // through the as cast, which leaves the filter without a mesh.
                    f.mesh = _valueVar.GetValue(_meshValue) as Mesh;
                    break;
                case Property.SharedMesh:
                    f.sharedMesh = _valueVar.GetValue(_sharedMeshValue) as Mesh;
                    break;
            }
        }
    } 
}
