// Plain stand-in for Unity's static services (UnityEngine): time, input, screen, application,
// player prefs kept in a text file, resources read from src/Resources, physics queries on collider
// bounds, and the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { None = 0, Space = 32, G = 103, Escape = 27 }

    public static class Input
    {
        internal static Touch[] frameTouches = new Touch[0];
        internal static KeyCode frameKey;
        internal static bool mouseHeld;

        public static int touchCount { get { return frameTouches.Length; } }

        public static Touch GetTouch(int index)
        {
            return frameTouches[index];
        }

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 ever reads as held here; Unity also reports the right and middle mouse
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == frameKey;
        }

        /// <summary>
        /// Only "Jump" is known here, and only when frameKey is Space; Unity looks any button name
        /// up in its input manager.
        /// </summary>
        public static bool GetButton(string buttonName)
        {
            return buttonName == "Jump" && frameKey == KeyCode.Space;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Engine.pendingResolution = new[] { width, height };
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static bool isLoadingLevel { get { return Engine.pendingLevel >= 0; } }
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Always reports a local network here, whereas Unity reports the device's actual
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.buildOrder.Count || !Engine.Built(index))
            {
                Debug.Log("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Engine.pendingLevel = index;
            Engine.Out.WriteLine("[scene] loading '" + Engine.buildOrder[index] + "' (" + index + ")");
        }

        public static void LoadLevel(string name)
        {
            int index = Engine.buildOrder.IndexOf(name);
            if (index < 0 || !Engine.Built(index))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            LoadLevel(index);
        }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Out.WriteLine("[app] Application.Quit");
        }

        public static void OpenURL(string url)
        {
            // Only logs the address; Unity opens it in the browser.
            Engine.Out.WriteLine("[app] OpenURL " + url);
        }

        public static void CaptureScreenshot(string filename)
        {
            // Writes the fixed BlankPng bytes rather than the rendered frame that Unity captures.
            File.WriteAllBytes(filename, Convert.FromBase64String(Resources.BlankPng));
            Engine.Out.WriteLine("[app] CaptureScreenshot " + Path.GetFullPath(filename));
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Both methods do nothing here; on Android and iOS Unity sets and shows the system
        /// activity indicator.
        /// </summary>
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
        }

        public static void StartActivityIndicator()
        {
        }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Stays null until FilePath is set, so every Get or Set throws before then; Unity's
        /// PlayerPrefs needs no setup.
        /// </summary>
        static Dictionary<string, string> values;
        static string path;

        // Where the prefs live; tests point it at a temporary file.
        public static string FilePath
        {
            get { return path; }
            set
            {
                path = value;
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
        }

        internal static IEnumerable<KeyValuePair<string, string>> All { get { return values.OrderBy(v => v.Key); } }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out string s) && int.TryParse(s, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string s) ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + v.Value));
        }
    }

    public static class Resources
    {
        internal const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                // Only files directly in the Resources folder beside the binary match, by name
                // without extension, and the asset made holds nothing read from the file, unlike
                // Unity's Resources.Load.
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
                switch (file == null ? "" : Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".png": asset = new Texture2D(); break;
                    case ".ttf": asset = new Font(); break;
                    case ".wav": asset = new AudioClip(); break;
                    default: return null;
                }
                asset.name = path;
                loaded[path] = asset;
            }
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Out.WriteLine("[log] " + message);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static readonly List<Collider[]> ignored = new List<Collider[]>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Engine.ActiveColliders().Where(c => c.gameObject.layer != 2))
            {
                // Each collider is hit as its axis-aligned bounds box, not its real shape as in
                // Unity.
                Bounds b = c.bounds;
                if (b.Contains(origin))
                {
                    continue;
                }
                float tMin = 0f;
                float tMax = best;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float d = axis == 0 ? dir.x : axis == 1 ? dir.y : dir.z;
                    float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
                    float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
                    if (Mathf.Abs(d) < 1e-8f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t1 = (lo - o) / d;
                    float t2 = (hi - o) / d;
                    tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
                    tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
                    miss = tMin > tMax;
                }
                if (!miss && tMin < best)
                {
                    best = tMin;
                    hitInfo = new RaycastHit { point = origin + dir * tMin, distance = tMin, collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add(new[] { collider1, collider2 });
        }

        internal static bool Ignores(Collider a, Collider b)
        {
            return ignored.Any(p => (p[0] == a && p[1] == b) || (p[0] == b && p[1] == a));
        }

        internal static void Clear()
        {
            ignored.Clear();
        }
    }
}
