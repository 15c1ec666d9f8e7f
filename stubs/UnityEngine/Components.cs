// Stand-in for the Unity engine (UnityEngine): the engine's own components (renderers, camera, colliders,
// physics, audio, particles) as plain values that let the scripts run; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_materials;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        /// <summary>
        /// Always zero size at the transform's position here, unlike Unity, which sizes it from
        /// what is rendered.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        // A renderer holds one blank material until the code sets its own.
        public Material[] sharedMaterials
        {
            get { return m_materials ?? (m_materials = new[] { new Material { m_name = name } }); }
            // The renderer keeps its own list: a later change to the array that was set doesn't reach it.
            set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
        /// <summary>
        /// Unlike Unity, which gives this renderer its own copies of the materials in a new array,
        /// this returns the renderer's own array of shared materials, so writing into it changes
        /// the renderer.
        /// </summary>
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
        public Material sharedMaterial
        {
            get { Material[] m = sharedMaterials; return m.Length > 0 ? m[0] : null; }
            set { if (sharedMaterials.Length > 0) m_materials[0] = value; else m_materials = new[] { value }; }
        }
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.y >= a.y && p.z >= a.z && p.x <= b.x && p.y <= b.y && p.z <= b.z; }
        public void Encapsulate(Vector3 p) { Vector3 a = Vector3.Min(min, p), b = Vector3.Max(max, p); center = (a + b) * 0.5f; extents = (b - a) * 0.5f; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public sealed class Camera : Behaviour
    {
        // The camera tagged MainCamera; placeholders carry no tags, so with none tagged, the first camera.
        public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? allCameras.FirstOrDefault(); } }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }
        public void Render() { }
        // Camera space: x right, y up, z forward; the camera looks along its forward.
        float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfHeight(v.z);
            Vector3 local = new Vector3((v.x * 2f - 1f) * hh * aspect, (v.y * 2f - 1f) * hh, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float hh = HalfHeight(local.z);
            if (hh == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / (hh * aspect) * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(p.x * r.width + r.x, p.y * r.height + r.y, p.z); }
        public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.forward : (near - transform.position).normalized;
            return new Ray(near, dir);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
    }

    public struct Ray
    {
        Vector3 m_Origin, m_Direction;
        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider?.transform; } }
    }
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider { public Vector3 center { get; set; } public Vector3 size { get; set; } = Vector3.one; }
    /// <summary>There is no physics scene here: rays hit nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray) { return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) { hitInfo = default(RaycastHit); return false; }
    }

    // ---- audio: nothing is heard; a clip plays for its length ----
    public class AudioSource : Behaviour
    {
        float m_start = -1f;
        bool m_paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get { return m_start < 0f ? 0f : Time.time - m_start; } set { m_start = Time.time - value; } }
        public bool isPlaying
        {
            get { return m_start >= 0f && !m_paused && clip != null && (loop || Time.time - m_start < clip.length); }
        }
        public void Play() { m_start = Time.time; m_paused = false; }
        /// <summary>
        /// The delay is ignored here, and play starts at once. Unity waits that many samples first.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        /// <summary>
        /// Does nothing here, so isPlaying stays false. In Unity, a one-shot sound counts as
        /// playing while it lasts.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_start = -1f; m_paused = false; }
        public void Pause() { m_paused = true; }
    }

    // ---- particles ----
    public class ParticleSystem : Component
    {
        bool m_playing;
        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
        public int maxParticles { get; set; } = 1000;
        public float time { get; set; }
        public MainModule main { get { return new MainModule(this); } }
        /// <summary>The main settings, read from and written to the system itself.</summary>
        public struct MainModule
        {
            readonly ParticleSystem m_ps;
            internal MainModule(ParticleSystem ps) { m_ps = ps; }
            public int maxParticles { get { return m_ps.maxParticles; } set { m_ps.maxParticles = value; } }
            public bool loop { get { return m_ps.loop; } set { m_ps.loop = value; } }
            public float duration { get { return m_ps.duration; } }
            public bool playOnAwake { get { return m_ps.playOnAwake; } set { m_ps.playOnAwake = value; } }
        }
        public bool isPlaying { get { return m_playing; } }
        IEnumerable<ParticleSystem> Tree(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_playing = true; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_playing = false; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_playing = false; } }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
    }
    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
        public bool enabled { get; set; } = true;
    }
}
