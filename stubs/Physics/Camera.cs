// Stand-in of the Unity engine, written from the callers in src/: a camera keeps its settings and does the projection
// math of a perspective or orthographic camera between world, screen and viewport space; nothing is rendered.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1 }

    public enum DepthTextureMode { }

    public enum RenderingPath { UsePlayerSettings = -1, Forward = 1 }

    public enum TransparencySortMode { }

    public class Camera : Behaviour
    {
        float? _aspect;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float aspect { get => _aspect ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); set => _aspect = value; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect
        {
            get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
            set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
        }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        /// <summary>
        /// UsePlayerSettings always reads as Forward here, whatever the project uses; Unity
        /// resolves it from the graphics settings.
        /// </summary>
        public RenderingPath actualRenderingPath => renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath;
        public bool allowHDR { get; set; } = true;
        public bool layerCullSpherical { get; set; }
        public float stereoConvergence { get; set; } = 10f;
        public float stereoSeparation { get; set; } = 0.022f;
        /// <summary>
        /// Always false here, while Unity reports whether the camera renders in stereo.
        /// </summary>
        public bool stereoEnabled => false;
        public RenderTexture targetTexture { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        /// <summary>
        /// Always zero here; Unity reports how fast the camera has moved.
        /// </summary>
        public Vector3 velocity => Vector3.zero;

        // Half extents of the view at distance 1 (perspective) or at any distance (orthographic).
        Vector2 HalfView(float z)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var half = HalfView(local.z);
            var r = pixelRect;
            return new Vector3(r.x + (local.x / half.x + 1f) * 0.5f * r.width, r.y + (local.y / half.y + 1f) * 0.5f * r.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var r = pixelRect;
            var half = HalfView(position.z);
            var local = new Vector3(((position.x - r.x) / r.width * 2f - 1f) * half.x, ((position.y - r.y) / r.height * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>A ray from the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            var origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            var direction = orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
            return new Ray(origin, direction);
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            var r = pixelRect;
            return ScreenPointToRay(new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z));
        }
    }
}
