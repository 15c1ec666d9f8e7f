// Stand-in for the Unity engine (UnityEngine): the device (Screen, Input, Handheld, SystemInfo) and the Android
// bridge, as plain values: a 1280x720 screen, no touches or keys, no Java side (calls are logged and do nothing).
using System;

namespace UnityEngine
{
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public struct Resolution { public int width, height, refreshRate; }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Nobody presses anything here: no keys, no buttons, no touches.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool GetMouseButton(int button) { return false; }
    }

    public struct NetworkPlayer
    {
        /// <summary>This machine's first IPv4 address that is up (127.0.0.1 if none).</summary>
        public string ipAddress
        {
            get
            {
                foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != System.Net.NetworkInformation.OperationalStatus.Up || ni.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback) continue;
                    foreach (var a in ni.GetIPProperties().UnicastAddresses)
                        if (a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return a.Address.ToString();
                }
                return "127.0.0.1";
            }
        }
    }
    public static class Network { public static NetworkPlayer player { get { return new NetworkPlayer(); } } }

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
