// Stand-ins for Unity's platform services: Input (set by the host each frame), Screen, Application
// (scene loading through the host's builders, a per-run data folder, URLs and screenshots printed or
// written), Resources (host prefabs, then files under the output's Resources folder) and WWW's URL
// escaping. Written from the scripts' calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, W, Space }

    public static class Input
    {
        private static HashSet<KeyCode> _held = new HashSet<KeyCode>(), _previous = new HashSet<KeyCode>();
        private static bool _mouse, _previousMouse;

        public static Vector3 mousePosition { get; set; }
        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        public static bool GetKey(KeyCode key) => _held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => _held.Contains(key) && !_previous.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && _mouse && !_previousMouse;
        public static bool GetMouseButtonUp(int button) => button == 0 && !_mouse && _previousMouse;

        /// <summary>For the host: holds or releases a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
                _held.Add(key);
            else
                _held.Remove(key);
        }

        /// <summary>For the host: presses or releases the first mouse button (a touch).</summary>
        public static void SetMouseButton(bool down) => _mouse = down;

        internal static void EndFrame()
        {
            _previous = new HashSet<KeyCode>(_held);
            _previousMouse = _mouse;
        }

        internal static void Reset()
        {
            _held.Clear();
            _previous.Clear();
            _mouse = _previousMouse = false;
            mousePosition = Vector3.zero;
            gyro = new Gyroscope();
        }
    }

    public class Gyroscope
    {
        public bool enabled;

        /// <summary>Rotation rate in radians per second; the host sets it for a tilt.</summary>
        public Vector3 rotationRateUnbiased { get; set; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static int width { get; } = 800;
        public static int height { get; } = 480;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The folder named by UNITY_PERSISTENT_DATA_PATH, else "persistent" beside the program.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                    ?? Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Destroys the scene's objects, except those kept on load, and builds the named scene at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.LoadLevel(name);

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        /// <summary>Writes a blank one-pixel PNG in place of the screen's picture.</summary>
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(persistentDataPath, filename);
            File.WriteAllBytes(path, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
            Console.WriteLine("Screenshot: " + path);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        /// <summary>For the host: makes the object a prefab that Load returns under the path.</summary>
        public static void Register(string path, GameObject prefab)
        {
            prefab.isAsset = true;
            _prefabs[path] = prefab;
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>A registered prefab, else a file under Resources/: .xml and .txt as TextAsset, .wav as AudioClip.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (_prefabs.TryGetValue(path, out GameObject prefab) && systemTypeInstance.IsInstanceOfType(prefab))
                return prefab;
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".xml", ".txt", ".wav" })
            {
                Object asset = !File.Exists(basePath + ext) ? null
                    : ext == ".wav" ? new AudioClip { name = path, length = WavLength(File.ReadAllBytes(basePath + ext)) }
                    : new TextAsset { name = path, text = File.ReadAllText(basePath + ext) };
                if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
                    return asset;
            }
            return null;
        }

        /// <summary>Seconds of sound: the data chunk's size over the byte rate in the fmt chunk.</summary>
        private static float WavLength(byte[] wav)
        {
            int byteRate = 0, dataSize = 0;
            for (int pos = 12; pos + 8 <= wav.Length; pos += 8 + BitConverter.ToInt32(wav, pos + 4))
            {
                string id = Encoding.ASCII.GetString(wav, pos, 4);
                if (id == "fmt ")
                    byteRate = BitConverter.ToInt32(wav, pos + 16);
                if (id == "data")
                    dataSize = BitConverter.ToInt32(wav, pos + 4);
            }
            return byteRate == 0 ? 0f : (float)dataSize / byteRate;
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }
}
