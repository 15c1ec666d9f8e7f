// Stand-in for the Unity engine (UnityEngine): art assets (textures, materials, shaders, fonts, audio clips,
// sprites) as blank placeholders that hold what is set on them; Resources, AssetBundle and ScriptableObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color32[] m_pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public Texture2D(int width, int height) { m_width = width; m_height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        Color32[] Pixels { get { return m_pixels ?? (m_pixels = new Color32[Math.Max(0, m_width * m_height)]); } }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) Pixels[y * m_width + x] = c; }
        public Color[] GetPixels() { return Array.ConvertAll(Pixels, p => (Color)p); }
        public void SetPixels(Color[] colors) { for (int i = 0; i < colors.Length && i < Pixels.Length; i++) Pixels[i] = colors[i]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { m_width = w; m_height = h; m_pixels = null; return true; }
        /// <summary>Nothing is drawn here, so the screen reads as blank pixels.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>Takes the size of a PNG image; the pixels stay blank (nothing is drawn).</summary>
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is taken, and only its header's width and height are read. Unity's
            // LoadImage also accepts JPG data, which gives false here.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            Resize(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
            return true;
        }
        /// <summary>A real PNG (8-bit RGBA) of the texture's pixels.</summary>
        public byte[] EncodeToPNG()
        {
            int w = Math.Max(1, m_width), h = Math.Max(1, m_height);
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    Color32 p = x < m_width && y < m_height ? Pixels[y * m_width + x] : default(Color32);
                    raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a);
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            Chunk(png, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 6, 0, 0, 0 });
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            Be(s, (uint)data.Length); s.Write(t, 0, 4); s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte[] part in new[] { t, data })
                foreach (byte b in part)
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            Be(s, ~crc);
        }
        static void Be(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderTexture(int width, int height, int depth) { m_width = width; m_height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public bool Create() { return true; }
        public void Release() { }
        /// <summary>
        /// Each call makes a new texture, and ReleaseTemporary does nothing. Unity hands out and
        /// takes back these textures from a shared pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    // Copies between render textures through a material: the stand-in renders nothing, so there is nothing to copy.
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets) { }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // Any name gives a shader, one kept per name. Unity's Shader.Find gives null for a
            // shader it doesn't have.
            if (!s_shaders.TryGetValue(name, out var s)) s_shaders[name] = s = new Shader { m_name = name };
            return s;
        }
        /// <summary>
        /// This is fixed at true, unlike Unity, which reports whether the shader can run on the
        /// graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader; m_name = source.m_name;
            foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value;
        }
        internal Material() { }
        public Shader shader { get; set; }
        T Get<T>(string name, T def) { return m_props.TryGetValue(name, out var v) && v is T t ? t : def; }
        public void SetFloat(string name, float value) { m_props[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetColor(string name, Color value) { m_props[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetTexture(string name, Texture value) { m_props[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { m_name = name; }
        public Material material { get; set; }
        /// <summary>
        /// This is fixed at true. In Unity only a font set to dynamic characters reports true.
        /// </summary>
        public bool dynamic { get { return true; } }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
        public int channels { get; internal set; } = 1;
    }


    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        /// <summary>
        /// The pivot argument is ignored here, while Unity keeps it as the sprite's pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, m_name = texture != null ? texture.name : "" }; }
    }


    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.CallScriptable(o, "Awake"); Engine.CallScriptable(o, "OnEnable");
            return o;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }

    /// <summary>Makes a blank placeholder asset of the type asked for (a GameObject for a prefab).</summary>
    internal static class Placeholders
    {
        internal static Object Make(string name, Type type)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return GameObject.Placeholder(name);
            if (typeof(Component).IsAssignableFrom(type)) return GameObject.Placeholder(name).GetComponent(type);
            if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(8, 8) { m_name = name };
            if (type == typeof(Material)) return new Material { m_name = name };
            if (type.IsAbstract || typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.m_name = name;
            return o;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();
        static string Root
        {
            get
            {
                string r = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                return string.IsNullOrEmpty(r) ? Path.Combine(AppContext.BaseDirectory, "Resources") : r;
            }
        }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// A ScriptableObject is filled from &lt;root&gt;/&lt;path&gt;.json (its class given by the type asked for, or by the
        /// file's "m_Script" key); a missing one is null. Anything else is a blank placeholder.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            if (s_loaded.TryGetValue(key, out var cached) && cached) return cached;
            Object result;
            // A path with no file still gives a placeholder when a GameObject, component, texture
            // or material is asked for. Unity's Resources.Load gives null for a path with no asset
            // behind it.
            string file = Path.Combine(Root, path + ".json");
            Type type = systemTypeInstance;
            JObject json = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
            if (json != null && !typeof(ScriptableObject).IsAssignableFrom(type) && json["m_Script"] != null)
                type = Engine.FindType((string)json["m_Script"]) ?? type;
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (json == null || !systemTypeInstance.IsAssignableFrom(type)) return null;
                var so = (ScriptableObject)Activator.CreateInstance(type, true);
                so.m_name = Path.GetFileName(path);
                Fill(so, json);
                Engine.CallScriptable(so, "Awake"); Engine.CallScriptable(so, "OnEnable");
                result = so;
            }
            else result = Placeholders.Make(Path.GetFileName(path), systemTypeInstance);
            if (result != null) s_loaded[key] = result;
            return result;
        }
        static void Fill(object target, JObject json)
        {
            for (Type t = target.GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (fi.IsInitOnly || fi.IsDefined(typeof(NonSerializedAttribute), false) || !(fi.IsPublic || fi.IsDefined(typeof(SerializeField), true))) continue;
                    JToken v = json[fi.Name];
                    if (v != null) fi.SetValue(target, v.ToObject(fi.FieldType));
                }
        }
        /// <summary>
        /// This unloads nothing, and loaded assets stay in the cache of Load. Unity frees the
        /// assets that nothing refers to.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();
        internal byte[] m_bytes;
        /// <summary>Any asset asked for is a blank placeholder of that name and type.</summary>
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (m_destroyed) return null;
            // An asset asked for without its type is of the type that the bundle's list (below) gives it, as the engine's would be.
            if (type == typeof(Object) && m_bytes != null && m_bytes.Length > 0 && m_bytes[0] == (byte)'[')
                foreach (string item in JArray.Parse(System.Text.Encoding.UTF8.GetString(m_bytes)).Values<string>())
                    if (item.Substring(item.IndexOf(':') + 1) == name) type = typeof(Object).Assembly.GetType("UnityEngine." + item.Substring(0, item.IndexOf(':'))) ?? type;
            string key = name + "|" + type.FullName;
            if (!m_assets.TryGetValue(key, out var o) || !o) m_assets[key] = o = Describe(Placeholders.Make(name, type));
            return o;
        }
        /// <summary>
        /// A placeholder bundle file may hold what the code reads of its prefab that a blank one lacks:
        /// JSON {"child/path": material count} gives the renderer at that path ("" the root) that many materials,
        /// {"child/path": "atlas name"} the sprite at that path its atlas of that name, {"child/path": {"atlas name":
        /// ["sprite", ...]}} that atlas holding those sprites, {"child/path": ["item", ...]} the popup list at that path
        /// those items, the first chosen.
        /// </summary>
        Object Describe(Object o)
        {
            GameObject go = o as GameObject;
            if (go == null || m_bytes == null || m_bytes.Length == 0 || m_bytes[0] != (byte)'{') return o;
            foreach (var p in JObject.Parse(System.Text.Encoding.UTF8.GetString(m_bytes)).Properties())
            {
                Transform t = p.Name.Length == 0 ? go.transform : go.transform.Find(p.Name);
                if (p.Value.Type == JTokenType.String) { ((UISprite)t.gameObject.GetComponent(typeof(UISprite))).atlas = (UIAtlas)Placeholders.Make((string)p.Value, typeof(UIAtlas)); continue; }
                if (p.Value.Type == JTokenType.Object)
                {
                    foreach (var a in ((JObject)p.Value).Properties())
                    {
                        UIAtlas atlas = (UIAtlas)Placeholders.Make(a.Name, typeof(UIAtlas));
                        foreach (string s in a.Value.Values<string>()) atlas.spriteList.Add(new UISpriteData { name = s });
                        ((UISprite)t.gameObject.GetComponent(typeof(UISprite))).atlas = atlas;
                    }
                    continue;
                }
                if (p.Value.Type == JTokenType.Array)
                {
                    UIPopupList list = (UIPopupList)t.gameObject.GetComponent(typeof(UIPopupList));
                    list.items.AddRange(p.Value.Values<string>());
                    list.value = list.items[0];
                    continue;
                }
                var mats = new Material[(int)p.Value];
                for (int i = 0; i < mats.Length; i++) mats[i] = new Material { m_name = t.name + i };
                Renderer r = t.gameObject.FindComponent(typeof(Renderer)) as Renderer ?? (Renderer)t.gameObject.AddComponent(typeof(MeshRenderer));
                r.materials = mats;
            }
            return o;
        }
        public Object Load(string name) { return LoadAsset(name); }
        public Object Load(string name, Type type) { return LoadAsset(name, type); }
        /// <summary>
        /// This is fixed at true. Unity's Contains is true only for an asset the bundle holds.
        /// </summary>
        public bool Contains(string name) { return true; }
        /// <summary>
        /// "All" is what was loaded from it so far; a placeholder bundle file may also list its assets in order, as a
        /// JSON array of "Type:name" (Type an engine class such as Texture2D or AudioClip).
        /// </summary>
        public Object[] LoadAllAssets()
        {
            if (m_bytes != null && m_bytes.Length > 0 && m_bytes[0] == (byte)'[')
                foreach (string item in JArray.Parse(System.Text.Encoding.UTF8.GetString(m_bytes)).Values<string>())
                {
                    int i = item.IndexOf(':');
                    LoadAsset(item.Substring(i + 1), typeof(Object).Assembly.GetType("UnityEngine." + item.Substring(0, i)) ?? typeof(Object));
                }
            return new List<Object>(m_assets.Values).ToArray();
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_assets.Values) DestroyImmediate(o);
            m_assets.Clear();
            m_destroyed = true;
        }
    }
}
