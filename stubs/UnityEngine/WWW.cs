// Stand-in for the Unity engine (UnityEngine): WWW (file:// reads the file; http:// only to loopback, GET or POST)
// and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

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
        static readonly HttpClient s_http = new HttpClient(new HttpClientHandler { UseProxy = false });
        readonly Task m_task;
        byte[] m_bytes = new byte[0];
        string m_error;
        Texture2D m_texture;
        AssetBundle m_bundle;
        public string url { get; private set; }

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
            // Unity's WWW tries to connect to any host. In this stub a non-loopback address fails
            // at once, and isDone is already true.
            if (!uri.IsLoopback)
            {
                m_error = "Cannot connect to destination host (only loopback is reached here)"; m_task = Task.CompletedTask; return;
            }
            m_task = Task.Run(() => Fetch(uri, post));
        }
        async Task Fetch(Uri uri, HttpContent post)
        {
            try
            {
                using (HttpResponseMessage r = post == null ? await s_http.GetAsync(uri) : await s_http.PostAsync(uri, post))
                {
                    byte[] data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
                    else m_bytes = data;
                }
            }
            catch (Exception e) { m_error = e.InnerException?.Message ?? e.Message; }
        }

        public bool isDone { get { return m_task.IsCompleted; } }
        /// <summary>
        /// Progress here is only ever 0 or 1, unlike Unity, which reports fractions while a
        /// download runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? m_error : null; } }
        public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }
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
                // Unity allocates a new Texture2D on each read. In this stub the first texture is
                // kept, so a read made before isDone keeps an image loaded from empty bytes.
                if (m_texture == null) { m_texture = new Texture2D(8, 8); m_texture.LoadImage(bytes); }
                return m_texture;
            }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && isDone && m_error == null)
                    m_bundle = new AssetBundle { m_bytes = m_bytes, m_name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) };
                return m_bundle;
            }
        }
        /// <summary>A blank clip named after the address (nothing is decoded or heard).</summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return new AudioClip { m_name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) }; }
        /// <summary>
        /// This Dispose has an empty body, while Unity's aborts a running download and frees it.
        /// </summary>
        public void Dispose() { }
    }

    public enum AudioType { UNKNOWN = 0, MPEG = 13, WAV = 20 }
}
