// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { On = 1 }

    public enum LightProbeUsage { BlendProbes = 1 }

    public enum ReflectionProbeUsage { BlendProbes = 1 }
}
