// Stand-in for the Unity engine (UnityEngine): WWW (file:// reads the file; http:// only to loopback, GET or POST)
// and WWWForm, plus PlayerPrefs kept in a JSON file in persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<(string field, byte[] data, string file, string mime)> files = new List<(string, byte[], string, string)>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { files.Add((fieldName, contents ?? new byte[0], fileName, mimeType)); }
        internal HttpContent Content()
        {
            if (files.Count == 0) return new FormUrlEncodedContent(fields);
            var m = new MultipartFormDataContent();
            foreach (var f in fields) m.Add(new StringContent(f.Value), f.Key);
            foreach (var f in files)
            {
                var b = new ByteArrayContent(f.data);
                b.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mime);
                m.Add(b, f.field, f.file);
            }
            return m;
        }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();
        readonly Task m_task;
        byte[] m_bytes = new byte[0];
        string m_error;
        Texture2D m_texture;
        AssetBundle m_bundle;
        public string url { get; private set; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, form.Content()) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData ?? new byte[0])) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, Headed(postData, headers)) { }
        static HttpContent Headed(byte[] postData, Dictionary<string, string> headers)
        {
            var c = new ByteArrayContent(postData ?? new byte[0]);
            if (headers != null) foreach (var kv in headers) c.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
            return c;
        }
        WWW(string url, HttpContent post)
        {
            this.url = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = url.Substring(7);
                if (!File.Exists(path)) path = Uri.UnescapeDataString(path);
                try { m_bytes = File.ReadAllBytes(path); }
                catch (Exception e) { m_error = "Couldn't open file " + path + ": " + e.Message; }
                m_task = Task.CompletedTask;
                return;
            }
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                m_error = "URL is not valid: " + url; m_task = Task.CompletedTask; return;
            }
            if (!uri.IsLoopback)
            {
                m_error = "Cannot connect to destination host (only loopback is reached here)"; m_task = Task.CompletedTask; return;
            }
            m_task = Fetch(uri, post);
        }
        async Task Fetch(Uri uri, HttpContent post)
        {
            try
            {
                using (HttpResponseMessage r = post == null ? await s_http.GetAsync(uri) : await s_http.PostAsync(uri, post))
                {
                    responseHeaders["STATUS"] = "HTTP/1.1 " + (int)r.StatusCode + " " + r.ReasonPhrase;
                    foreach (var h in r.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    foreach (var h in r.Content.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    byte[] data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
                    else m_bytes = data;
                }
            }
            catch (Exception e) { m_error = e.InnerException?.Message ?? e.Message; }
        }

        public bool isDone { get { return m_task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public float uploadProgress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? m_error : null; } }
        public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Texture2D texture
        {
            get
            {
                if (m_texture == null) { m_texture = new Texture2D(2, 2); m_texture.LoadImage(bytes); }
                return m_texture;
            }
        }
        public Texture2D textureNonReadable { get { return texture; } }
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && isDone && m_error == null)
                    m_bundle = new AssetBundle { m_bytes = m_bytes, m_name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) };
                return m_bundle;
            }
        }
        public AudioClip audioClip { get { return new AudioClip { m_name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) }; } }
        public AudioClip GetAudioClip(bool threeD) { return audioClip; }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
        public void Dispose() { }
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
        public static string EscapeURL(string s, Encoding e) { return EscapeURL(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace("+", " ")); }
    }

    public static class PlayerPrefs
    {
        static JObject s_data;
        static string s_path;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static JObject Data
        {
            get
            {
                if (s_data == null || s_path != FilePath)
                {
                    s_path = FilePath;
                    try { s_data = File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject(); }
                    catch (JsonException) { s_data = new JObject(); }
                }
                return s_data;
            }
        }
        static void Set(string key, JToken v) { Data[key] = v; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { JToken t = Data[key]; return t != null && t.Type == JTokenType.Integer ? (int)t : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { JToken t = Data[key]; return t != null && t.Type == JTokenType.Float ? (float)t : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { JToken t = Data[key]; return t != null && t.Type == JTokenType.String ? (string)t : defaultValue; }
        public static bool HasKey(string key) { return Data[key] != null; }
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void DeleteAll() { Data.RemoveAll(); Save(); }
        public static void Save() { File.WriteAllText(FilePath, Data.ToString()); }
    }
}
