// Stand-in for the Unity engine (UnityEngine): the device (Screen, Input, Handheld, SystemInfo) and the Android
// bridge, as plain values: a 1280x720 screen, no touches or keys, no Java side (calls are logged and do nothing).
using System;

namespace UnityEngine
{
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public struct Resolution { public int width, height, refreshRate; }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, End = 279, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Menu = 319, Mouse0 = 323, Mouse1, Mouse2 }

    /// <summary>Nobody presses anything here: no keys, no buttons, no touches.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get { return false; } }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static string inputString { get { return ""; } }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetButton(string name) { return false; }
        public static bool GetButtonDown(string name) { return false; }
        public static float GetAxis(string name) { return 0f; }
    }

    public static class Handheld { public static void Vibrate() { } }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        /// <summary>Kept in persistentDataPath so that it stays the same between runs, as a device's does.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string f = System.IO.Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (!System.IO.File.Exists(f)) System.IO.File.WriteAllText(f, Guid.NewGuid().ToString("N"));
                return System.IO.File.ReadAllText(f).Trim();
            }
        }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static bool supportsImageEffects { get { return false; } }
        public static int systemMemorySize { get { return 4096; } }
    }

    /// <summary>The Android bridge: there is no Java side here, so calls are logged and return nothing.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_className;
        public AndroidJavaObject(string className, params object[] args) { m_className = className; }
        static T Nothing<T>(string what)
        {
            Debug.Log("Android bridge (none here): " + what);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(what) : default(T);
        }
        public void Call(string methodName, params object[] args) { Nothing<object>(m_className + "." + methodName); }
        public T Call<T>(string methodName, params object[] args) { return Nothing<T>(m_className + "." + methodName); }
        public void CallStatic(string methodName, params object[] args) { Nothing<object>(m_className + "." + methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { return Nothing<T>(m_className + "." + methodName); }
        public T Get<T>(string fieldName) { return Nothing<T>(m_className + "." + fieldName); }
        public T GetStatic<T>(string fieldName) { return Nothing<T>(m_className + "." + fieldName); }
        public void Set<T>(string fieldName, T val) { }
        public void SetStatic<T>(string fieldName, T val) { }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
