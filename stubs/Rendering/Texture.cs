// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public int mipmapCount => 1 + (int)System.Math.Floor(System.Math.Log(System.Math.Max(1, System.Math.Max(width, height)), 2));

        // Pixels are not decoded: a PNG gives its size from the IHDR chunk.
        public bool LoadImage(byte[] bytes)
        {
            byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (bytes == null || bytes.Length < 24) return false;
            // Only a PNG signature is accepted, so a JPG gives false here, while Unity's LoadImage
            // also loads JPG data.
            for (int i = 0; i < 8; i++) if (bytes[i] != sig[i]) return false;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            format = TextureFormat.ARGB32;
            return true;
        }
    }

    public class Texture3D : Texture
    {
        public int depth { get; }
        public TextureFormat format { get; } = TextureFormat.RGBA32;
    }

    public class RenderTexture : Texture
    {
        public int antiAliasing { get; set; } = 1;
        public bool autoGenerateMips { get; set; } = true;
        public int depth { get; set; }
        public bool enableRandomWrite { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool sRGB { get; }
        public bool useMipMap { get; set; }
        public int volumeDepth { get; set; } = 1;
    }

    public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

    public enum RenderTextureFormat { }

    public enum FilterMode { Point, Bilinear }

    public enum TextureWrapMode { }
}
