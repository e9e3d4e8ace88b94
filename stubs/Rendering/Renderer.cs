// Stand-in of the Unity engine, written from the callers in src/.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [System.NonSerialized] Material owned; // the copy that reading material made; a clone starts without one

        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }

        // As in Unity, reading material gives this renderer its own copy of the shared material, made once.
        public Material material
        {
            get
            {
                if (sharedMaterial != null && sharedMaterial != owned)
                    sharedMaterial = owned = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return sharedMaterial;
            }
            set { sharedMaterial = owned = value; }
        }

        // Nothing is drawn; a renderer counts as seen while it is enabled and its object is active.
        public bool isVisible => enabled && gameObject != null && gameObject.activeInHierarchy;
        public bool isPartOfStaticBatch => false;
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
        public int realtimeLightmapIndex => -1;
        public Vector4 realtimeLightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public Transform probeAnchor { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        // The bounds of the local shape carried to world space by the transform.
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalShape();
                Transform t = transform;
                if (t == null) return local;
                Vector3 lo = local.min, hi = local.max;
                Bounds world = new Bounds(t.TransformPoint(lo), Vector3.zero);
                for (int i = 1; i < 8; i++)
                    world.Encapsulate(t.TransformPoint(new Vector3((i & 1) != 0 ? hi.x : lo.x, (i & 2) != 0 ? hi.y : lo.y, (i & 4) != 0 ? hi.z : lo.z)));
                return world;
            }
        }

        internal virtual Bounds LocalShape()
        {
            MeshFilter f = GetComponent<MeshFilter>();
            return f != null && f.sharedMesh != null ? f.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
        }
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Bounds localBounds { get; set; }
        public SkinQuality quality { get; set; }
        public Transform rootBone { get; set; }
        public bool updateWhenOffscreen { get; set; }

        internal override Bounds LocalShape() => localBounds;
    }

    public enum SkinQuality { }
}
