// Stand-in of the Unity engine, written from the callers in src/.
using System.Collections.Generic;

namespace UnityEngine
{
    // A material keeps its named properties, texture offsets and scales, tags and keywords.
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        Dictionary<string, string> tags = new Dictionary<string, string>();
        HashSet<string> keywords = new HashSet<string>();
        int _renderQueue = -1;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
            colors["_Color"] = Color.white;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }
        public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; } = MaterialGlobalIlluminationFlags.EmissiveIsBlack;
        /// <summary>
        /// Always 1 here, where Unity gives the number of passes in the shader.
        /// </summary>
        public int passCount => 1;

        // -1 means the shader's queue, Geometry (2000) here.
        public int renderQueue { get => _renderQueue < 0 ? 2000 : _renderQueue; set => _renderQueue = value; }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        /// <summary>
        /// True only for names given a value on this material, or _Color from the constructor,
        /// where Unity asks whether the shader declares the property.
        /// </summary>
        public bool HasProperty(string name) => name != null && (colors.ContainsKey(name) || floats.ContainsKey(name)
            || vectors.ContainsKey(name) || textures.ContainsKey(name) || offsets.ContainsKey(name) || scales.ContainsKey(name));

        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : vectors.TryGetValue(name, out Vector4 v) ? (Color)v : default;
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0;
        public void SetInt(string name, int value) { floats[name] = value; }
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 v) ? v : colors.TryGetValue(name, out Color c) ? (Vector4)c : default;
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
        public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }
        public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out Vector2 v) ? v : Vector2.one;

        public void SetOverrideTag(string tag, string value) { tags[tag] = value; }
        /// <summary>
        /// searchFallbacks is ignored and only tags set by SetOverrideTag are found, while Unity
        /// also reads the shader's own tags.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks) => tags.TryGetValue(tag, out string v) ? v : "";

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);

        // Copies the property values and keywords; the shader stays.
        public void CopyPropertiesFromMaterial(Material m)
        {
            colors = new Dictionary<string, Color>(m.colors);
            floats = new Dictionary<string, float>(m.floats);
            vectors = new Dictionary<string, Vector4>(m.vectors);
            textures = new Dictionary<string, Texture>(m.textures);
            offsets = new Dictionary<string, Vector2>(m.offsets);
            scales = new Dictionary<string, Vector2>(m.scales);
            tags = new Dictionary<string, string>(m.tags);
            keywords = new HashSet<string>(m.keywords);
            _renderQueue = m._renderQueue;
            globalIlluminationFlags = m.globalIlluminationFlags;
        }
    }

    public enum MaterialGlobalIlluminationFlags { EmissiveIsBlack = 4 }
}
