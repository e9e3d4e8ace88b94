// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    // No geometry is kept, only the local bounds.
    public sealed class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        [System.NonSerialized] Mesh owned;

        public Mesh sharedMesh { get; set; }

        // As in Unity, reading mesh gives this filter its own copy of the shared mesh, made once.
        public Mesh mesh
        {
            get
            {
                if (sharedMesh != null && sharedMesh != owned)
                    sharedMesh = owned = new Mesh { name = sharedMesh.name + " Instance", bounds = sharedMesh.bounds };
                return sharedMesh;
            }
            set { sharedMesh = owned = value; }
        }
    }
}
