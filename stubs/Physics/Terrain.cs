// Stand-in of the Unity engine, written from the callers in src/: terrain and wind settings kept as plain values;
// nothing is rendered.
namespace UnityEngine
{
    public enum TerrainRenderFlags { All = 7 }

    public enum WindZoneMode { }

    public class Terrain : Behaviour
    {
        public enum MaterialType { }

        public TerrainData terrainData { get; set; }
        public bool allowAutoConnect { get; set; }
        public float basemapDistance { get; set; } = 1000f;
        public bool collectDetailPatches { get; set; } = true;
        public float detailObjectDensity { get; set; } = 1f;
        public float detailObjectDistance { get; set; } = 80f;
        public bool drawHeightmap { get; set; } = true;
        public bool drawInstanced { get; set; }
        public bool drawTreesAndFoliage { get; set; } = true;
        public TerrainRenderFlags editorRenderFlags { get; set; } = TerrainRenderFlags.All;
        public bool freeUnusedRenderingResources { get; set; }
        public int groupingID { get; set; }
        public int heightmapMaximumLOD { get; set; }
        public float heightmapPixelError { get; set; } = 5f;
        public float legacyShininess { get; set; } = 0.078125f;
        public Color legacySpecular { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
        public int realtimeLightmapIndex { get; set; } = -1;
        public Vector4 realtimeLightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
        public Material materialTemplate { get; set; }
        public MaterialType materialType { get; set; }
        public RenderTexture normalmapTexture => null;
        public Vector3 patchBoundsMultiplier { get; set; } = Vector3.one;
        public bool preserveTreePrototypeLayers { get; set; }
        public UnityEngine.Rendering.ReflectionProbeUsage reflectionProbeUsage { get; set; }
        public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode { get; set; }
        public float treeBillboardDistance { get; set; } = 50f;
        public float treeCrossFadeLength { get; set; } = 5f;
        public float treeDistance { get; set; } = 5000f;
        public float treeLODBiasMultiplier { get; set; } = 1f;
        public int treeMaximumFullLODCount { get; set; } = 50;
        /// <summary>
        /// The neighbors are always null here, even with allowAutoConnect, where Unity links
        /// adjoining terrains of the same groupingID.
        /// </summary>
        public Terrain leftNeighbor => null;
        public Terrain rightNeighbor => null;
        public Terrain topNeighbor => null;
        public Terrain bottomNeighbor => null;
    }

    public class TerrainData : Object
    {
        public int alphamapResolution { get; set; } = 512;
        public int alphamapWidth => alphamapResolution;
        public int alphamapHeight => alphamapResolution;
        /// <summary>
        /// Always 0 here, where Unity counts the terrain layers painted into the alphamaps.
        /// </summary>
        public int alphamapLayers => 0;
        public int alphamapTextureCount => 0;
        public int baseMapResolution { get; set; } = 1024;
        /// <summary>
        /// Fixed at 1024 here, where Unity lets SetDetailResolution change it.
        /// </summary>
        public int detailResolution => 1024;
        public int detailResolutionPerPatch => 8;
        public int detailWidth => detailResolution;
        public int detailHeight => detailResolution;
        public int detailPatchCount => detailResolution / detailResolutionPerPatch;
        /// <summary>
        /// Stored as given, while Unity rounds it to a valid power of two plus one.
        /// </summary>
        public int heightmapResolution { get; set; } = 513;
        public int heightmapWidth => heightmapResolution;
        public int heightmapHeight => heightmapResolution;
        public Vector3 size { get; set; } = new Vector3(1000f, 600f, 1000f);
        public Vector3 heightmapScale => new Vector3(size.x / (heightmapResolution - 1), size.y, size.z / (heightmapResolution - 1));
        public RenderTexture heightmapTexture => null;
        public Bounds bounds => new Bounds(size * 0.5f, size);
        public float thickness { get; set; } = 1f;
        public int treeInstanceCount => 0;
        public float wavingGrassAmount { get; set; } = 0.5f;
        public float wavingGrassSpeed { get; set; } = 0.5f;
        public float wavingGrassStrength { get; set; } = 0.5f;
        public Color wavingGrassTint { get; set; } = new Color(0.7f, 0.6f, 0.5f, 1f);
    }

    public class WindZone : Component
    {
        public WindZoneMode mode { get; set; }
        public float radius { get; set; } = 20f;
        public float windMain { get; set; } = 1f;
        public float windTurbulence { get; set; } = 1f;
        public float windPulseMagnitude { get; set; } = 0.5f;
        public float windPulseFrequency { get; set; } = 0.01f;
    }
}
