// Stand-in for Unity's rendering parts (UnityEngine): Camera, renderers, materials, shaders, textures, particles, lighting.
// Output only: they hold their values and draw nothing. Camera projections are plain pinhole math over Screen's size.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, ETC_RGB4 = 34 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera"));
        public static Camera[] allCameras => FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
        /// <summary>
        /// This is always sized from Screen and the viewport rect and is a float. Unity uses the
        /// size of targetTexture when one is set, and returns an int.
        /// </summary>
        public float pixelWidth => Screen.width * rect.width;
        public float pixelHeight => Screen.height * rect.height;
        public Rect pixelRect => new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight);
        public float aspect => pixelHeight > 0f ? pixelWidth / pixelHeight : 1f;
        public void Render() { }

        float HalfHeight(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(c.z), w = h * aspect;
            return new Vector3((c.x / w + 1f) * 0.5f, (c.y / h + 1f) * 0.5f, c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = HalfHeight(v.z), w = h * aspect;
            return transform.position + transform.rotation * new Vector3((v.x * 2f - 1f) * w, (v.y * 2f - 1f) * h, v.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(pixelRect.x + v.x * pixelWidth, pixelRect.y + v.y * pixelHeight, v.z);
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3((s.x - pixelRect.x) / pixelWidth, (s.y - pixelRect.y) / pixelHeight, s.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), far = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));

        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 m = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
                m.m20 = -m.m20; m.m21 = -m.m21; m.m22 = -m.m22; m.m23 = -m.m23;
                return m;
            }
        }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                float n = nearClipPlane, f = farClipPlane, t = HalfHeight(1f), r = t * aspect;
                if (orthographic) return new Matrix4x4 { m00 = 1f / r, m11 = 1f / t, m22 = -2f / (f - n), m23 = -(f + n) / (f - n), m33 = 1f };
                return new Matrix4x4 { m00 = 1f / r, m11 = 1f / t, m22 = -(f + n) / (f - n), m23 = -2f * f * n / (f - n), m32 = -1f };
            }
        }
    }

    public class GUILayer : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = new Material[0];
        public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = value != null ? (Material[])value.Clone() : new Material[0]; }
        // Reading material(s) gives this renderer its own copies of the shared ones, named "... (Instance)".
        readonly HashSet<Material> own = new HashSet<Material>();
        Material Own(Material m)
        {
            if (m != null && own.Contains(m)) return m;
            m = m != null ? new Material(m) { name = m.name + " (Instance)" } : new Material((Shader)null);
            own.Add(m);
            return m;
        }
        public Material material { get => sharedMaterial = Own(sharedMaterial); set { own.Add(value); sharedMaterial = value; } }
        public Material[] materials
        {
            get { for (int i = 0; i < mats.Length; i++) mats[i] = Own(mats[i]); return sharedMaterials; }
            set { sharedMaterials = value; foreach (var m in mats) own.Add(m); }
        }
        /// <summary>
        /// This is a zero-size box at the transform's position. Unity's bounds enclose the rendered
        /// geometry in world space.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

    public class Mesh : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// This always returns a new shader that carries the name. Unity's Find returns null for a
        /// shader name it does not know.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        /// <summary>
        /// This is fixed at true. Unity reports whether the shader can run on the current hardware.
        /// </summary>
        public bool isSupported => true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = -1;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source)
        {
            shader = source.shader; renderQueue = source.renderQueue; name = source.name;
            foreach (var kv in source.props) props[kv.Key] = kv.Value;
        }
        T Get<T>(string n) => props.TryGetValue(n, out var v) && v is T t ? t : default;
        /// <summary>
        /// This is true only once a value has been set under that name. Unity asks the shader
        /// whether it declares the property, whether or not it has been set.
        /// </summary>
        public bool HasProperty(string n) => props.ContainsKey(n);
        public Color color { get => props.ContainsKey("_Color") ? GetColor("_Color") : Color.white; set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => Get<float>(n);
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => Get<Color>(n);
        public void SetTexture(string n, Texture v) => props[n] = v;
        public Texture GetTexture(string n) => Get<Texture>(n);
        public void SetMatrix(string n, Matrix4x4 v) => props[n] = v;
        public void SetTextureScale(string n, Vector2 v) => props[n + "_ST_s"] = v;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public TextureFormat format = TextureFormat.RGBA32;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Compress(bool highQuality) { }
        /// <summary>
        /// This returns an empty array. Unity's EncodeToPNG returns the encoded image bytes.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format;
        public bool isPowerOfTwo;
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public void Release() { }
        /// <summary>
        /// Each call makes a new texture, and ReleaseTemporary does nothing. Unity reuses textures
        /// from a pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depth = 0, RenderTextureFormat format = RenderTextureFormat.Default) => new RenderTexture(width, height, depth, format);
        public static void ReleaseTemporary(RenderTexture t) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
    }

    public static class GL
    {
        /// <summary>
        /// This returns proj unchanged. Unity adjusts the matrix to the conventions of the graphics
        /// API in use, for example on Direct3D.
        /// </summary>
        public static Matrix4x4 GetGPUProjectionMatrix(Matrix4x4 proj, bool renderIntoTexture) => proj;
    }

    public class LightmapData { public Texture2D lightmapFar; }
    public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }

    public static class RenderSettings
    {
        public static bool fog;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static Color fogColor, ambientLight;
        public static float fogDensity, fogStartDistance, fogEndDistance = 300f, haloStrength, flareStrength, flareFadeSpeed;
        public static Material skybox;
    }

    public class Projector : Behaviour
    {
        public Material material;
        public float nearClipPlane = 0.1f, farClipPlane = 100f, fieldOfView = 60f;
        public int ignoreLayers;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public float startSize = 1f, time;
        public bool isPlaying => playing;
        public void Play(bool withChildren = true) => playing = true;
        public void Stop(bool withChildren = true) => playing = false;
        public void Simulate(float t, bool withChildren = true, bool restart = true) => time = t;
        /// <summary>
        /// This follows only Play and Stop. Unity's IsAlive stays true after Stop while emitted
        /// particles are still alive.
        /// </summary>
        public bool IsAlive(bool withChildren = true) => playing;
    }

    public static class StaticBatchingUtility { public static void Combine(GameObject root) { } }
}
