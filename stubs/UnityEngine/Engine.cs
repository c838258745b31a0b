// The stand-in's player loop (not a Unity API): scenes registered in build order, a fixed frame
// step, Unity's message order, coroutines, invokes, trigger overlap, destroys, level loads, and the
// input that example/ and tests/ feed in, one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 0.02f;
        public static TextWriter Out = Console.Out;
        internal static List<string> buildOrder = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Invocation> invokes = new List<Invocation>();
        static Dictionary<Object, float> destroys = new Dictionary<Object, float>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Queue<Action> inputFrames = new Queue<Action>();
        static bool building;
        internal static int pendingLevel = -1;
        internal static int[] pendingResolution;
        internal static bool quit;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        public static bool HasQuit { get { return quit; } }

        // What the GUI drew in the last frame.
        public static IReadOnlyList<GUIEntry> Drawn { get; private set; } = new List<GUIEntry>();

        // Registers a scene builder (null: not in the build yet); the order of registration is the build order.
        public static void AddScene(string name, Action build)
        {
            buildOrder.Add(name);
            builders[name] = build;
        }

        internal static bool Built(int index)
        {
            return builders[buildOrder[index]] != null;
        }

        // Starts a fresh run: prefs from the given file, build index 0 loaded and its first frame run.
        public static void Boot(string prefsPath)
        {
            PlayerPrefs.FilePath = prefsPath;
            Time.timeScale = 1f;
            Time.time = 0f;
            Time.frameCount = 0;
            Screen.width = 1280;
            Screen.height = 720;
            AudioListener.pause = false;
            quit = false;
            inputFrames.Clear();
            Application.LoadLevel(0);
            LoadPending();
            Step();
        }

        // Marks an object built in a scene as a prefab: kept out of the scene until instantiated.
        public static GameObject Prefab(GameObject go)
        {
            SetInScene(go, false);
            return go;
        }

        static void SetInScene(GameObject go, bool value)
        {
            go.inScene = value;
            foreach (Transform child in go.transform.children)
            {
                SetInScene(child.gameObject, value);
            }
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(go => go.inScene && go.activeInHierarchy).ToList();
        }

        internal static IEnumerable<Collider> ActiveColliders()
        {
            return ActiveObjects().SelectMany(go => go.GetComponents<Collider>()).Where(c => c.enabled);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return ActiveObjects().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
        }

        internal static void AfterAddComponent(Component c)
        {
            if (!building && c is MonoBehaviour b && c.gameObject.inScene && c.gameObject.activeInHierarchy)
            {
                Awake(b);
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                Awake(b);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                AwakeTree(child.gameObject);
            }
        }

        static void Awake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake", null);
            }
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject clone = (GameObject)source.ShallowCopy();
            clone.destroyed = false;
            clone.components = new List<Component>();
            map[source] = clone;
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.ShallowCopy();
                copy.gameObject = clone;
                if (copy is Animation animation)
                {
                    animation.CopyStates();
                }
                if (copy is MonoBehaviour b)
                {
                    b.awoken = false;
                    b.started = false;
                }
                clone.components.Add(copy);
                map[c] = copy;
            }
            clone.transform = (Transform)map[source.transform];
            clone.transform.children = new List<Transform>();
            clone.transform.SetParentRaw(parent);
            if (parent != null)
            {
                parent.children.Add(clone.transform);
            }
            objects.Add(clone);
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, clone.transform, map);
            }
            return clone;
        }

        internal static void AfterInstantiate(GameObject clone, Dictionary<object, object> map)
        {
            foreach (object copy in map.Values.OfType<Component>())
            {
                for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value is Array array && !(value is string))
                        {
                            Array fresh = (Array)array.Clone();
                            for (int i = 0; i < fresh.Length; i++)
                            {
                                if (fresh.GetValue(i) != null && map.TryGetValue(fresh.GetValue(i), out object mapped))
                                {
                                    fresh.SetValue(mapped, i);
                                }
                            }
                            f.SetValue(copy, fresh);
                        }
                        else if (value != null && f.FieldType.IsClass && map.TryGetValue(value, out object mapped))
                        {
                            f.SetValue(copy, mapped);
                        }
                    }
                }
            }
            SetInScene(clone, true);
            AwakeTree(clone);
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            if (!destroys.ContainsKey(obj) || destroys[obj] > at)
            {
                destroys[obj] = at;
            }
        }

        static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, lastFrame = Time.frameCount };
            Resume(co);
            if (!co.done)
            {
                coroutines.Add(co);
            }
            return co;
        }

        static void Resume(Coroutine co)
        {
            co.lastFrame = Time.frameCount;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                return;
            }
            object current = co.routine.Current;
            // Any other yielded value resumes on the next frame, including WaitForEndOfFrame and
            // WaitForFixedUpdate. In Unity, WaitForEndOfFrame resumes at the end of the same frame
            // and WaitForFixedUpdate after the physics step.
            co.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0f;
            co.waitFor = current as Coroutine ?? (current is IEnumerator inner ? StartCoroutine(co.owner, inner) : null);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void Send(MonoBehaviour b, string method, object arg)
        {
            MethodInfo m = null;
            for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == (arg == null ? 0 : 1));
            }
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(b, arg == null ? null : new[] { arg });
                if (result is IEnumerator routine)
                {
                    StartCoroutine(b, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // Prints an exception as Unity's console does; the game goes on.
        static void Report(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
            Out.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " " + at);
        }

        static bool Alive(MonoBehaviour b)
        {
            return b != null && b.gameObject.inScene && b.gameObject.activeInHierarchy;
        }

        // Runs one frame.
        public static void Step()
        {
            if (inputFrames.Count > 0)
            {
                inputFrames.Dequeue()();
            }
            else
            {
                SetInput(null, TouchPhase.Ended, false, KeyCode.None);
            }
            Time.frameCount++;
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.awoken && !b.started))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            Triggers();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && b.started && Alive(b))
                {
                    Send(b, "Update", null);
                }
            }
            foreach (Invocation inv in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (inv.repeat > 0f)
                {
                    inv.due += inv.repeat;
                }
                else
                {
                    invokes.Remove(inv);
                }
                if (Alive(inv.owner))
                {
                    Send(inv.owner, inv.method, null);
                }
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!Alive(co.owner))
                {
                    coroutines.Remove(co);
                }
                else if (co.lastFrame < Time.frameCount && Time.time >= co.resumeAt && (co.waitFor == null || co.waitFor.done))
                {
                    Resume(co);
                    if (co.done)
                    {
                        coroutines.Remove(co);
                    }
                }
            }
            foreach (Animation a in ActiveObjects().SelectMany(go => go.GetComponents<Animation>()))
            {
                a.Tick(Time.deltaTime);
            }
            GUI.BeginFrame();
            // OnGUI is sent once per frame. Unity calls it once for each GUI event, so at least
            // twice a frame (layout and repaint) and more when input arrives.
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && b.started && Alive(b))
                {
                    Send(b, "OnGUI", null);
                }
            }
            Drawn = GUI.drawn;
            GUI.click = null;
            foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d.Key);
                DestroyNow(d.Key);
            }
            if (pendingResolution != null)
            {
                Screen.width = pendingResolution[0];
                Screen.height = pendingResolution[1];
                pendingResolution = null;
            }
            LoadPending();
        }

        /// <summary>
        /// This differs from Unity's trigger messages in several ways. First, only OnTriggerStay
        /// and OnTriggerExit are sent: there is no OnTriggerEnter, which Unity sends on the first
        /// frame of an overlap. Second, no Rigidbody is needed, while Unity reports trigger
        /// contacts only when one of the two objects has one. Third, overlap is tested on world
        /// axis-aligned boxes, not the colliders' shapes. Fourth, when both colliders are triggers,
        /// the pair is found once from each side, so both objects' scripts get each message twice a
        /// frame, where Unity sends it once.
        /// </summary>
        static void Triggers()
        {
            List<Collider> colliders = ActiveColliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider other in colliders)
                {
                    if (other.gameObject != trigger.gameObject && !Physics.Ignores(trigger, other) && trigger.bounds.Intersects(other.bounds))
                    {
                        now.Add((trigger, other));
                        SendBoth("OnTriggerStay", trigger, other);
                    }
                }
            }
            foreach ((Collider trigger, Collider other) in touching.Where(p => !now.Contains(p)))
            {
                if (trigger != null && other != null)
                {
                    SendBoth("OnTriggerExit", trigger, other);
                }
            }
            touching = now;
        }

        static void SendBoth(string message, Collider trigger, Collider other)
        {
            foreach (MonoBehaviour b in trigger.gameObject.GetComponents<MonoBehaviour>())
            {
                Send(b, message, other);
            }
            foreach (MonoBehaviour b in other.gameObject.GetComponents<MonoBehaviour>())
            {
                Send(b, message, trigger);
            }
        }

        static void LoadPending()
        {
            if (pendingLevel < 0)
            {
                return;
            }
            int index = pendingLevel;
            foreach (GameObject go in objects.ToList())
            {
                // Every object is destroyed on a level load, while Unity keeps the objects passed
                // to DontDestroyOnLoad.
                DestroyNow(go);
            }
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            invokes = new List<Invocation>();
            destroys = new Dictionary<Object, float>();
            touching = new HashSet<(Collider, Collider)>();
            Physics.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = buildOrder[index];
            Time.timeSinceLevelLoad = 0f;
            building = true;
            try
            {
                builders[buildOrder[index]]();
            }
            finally
            {
                building = false;
            }
            pendingLevel = -1;
            foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
            {
                AwakeTree(go);
            }
        }

        static void SetInput(Vector2? gui, TouchPhase phase, bool held, KeyCode key, Vector2 delta = default(Vector2), bool down = false)
        {
            Input.frameKey = key;
            Input.mouseHeld = held;
            GUI.click = down ? gui : null;
            if (gui.HasValue)
            {
                Vector2 p = new Vector2(gui.Value.x, Screen.height - gui.Value.y);
                Input.mousePosition = p;
                Input.frameTouches = new[] { new Touch { position = p, deltaPosition = delta, phase = phase } };
            }
            else
            {
                Input.frameTouches = new Touch[0];
            }
        }

        // Runs frames for the given time (scaled time stands still while timeScale is 0).
        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        // A tap at GUI pixels (y from the top): touch, mouse and GUI click in one frame, release in the next.
        public static void Click(float x, float y)
        {
            Hold(x, y, 0f);
        }

        public static void Hold(float x, float y, float seconds)
        {
            Vector2 p = new Vector2(x, y);
            inputFrames.Enqueue(() => SetInput(p, TouchPhase.Began, true, KeyCode.None, default(Vector2), true));
            for (int i = 0; i < (int)Math.Round(seconds / FrameStep); i++)
            {
                inputFrames.Enqueue(() => SetInput(p, TouchPhase.Stationary, true, KeyCode.None));
            }
            inputFrames.Enqueue(() => SetInput(p, TouchPhase.Ended, false, KeyCode.None));
            Flush();
        }

        public static void Drag(float x1, float y1, float x2, float y2, float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            Vector2 step = new Vector2((x2 - x1) / frames, (y2 - y1) / frames);
            Vector2 screenStep = new Vector2(step.x, -step.y);
            inputFrames.Enqueue(() => SetInput(new Vector2(x1, y1), TouchPhase.Began, true, KeyCode.None));
            for (int i = 1; i <= frames; i++)
            {
                Vector2 p = new Vector2(x1 + step.x * i, y1 + step.y * i);
                inputFrames.Enqueue(() => SetInput(p, TouchPhase.Moved, true, KeyCode.None, screenStep));
            }
            inputFrames.Enqueue(() => SetInput(new Vector2(x2, y2), TouchPhase.Ended, false, KeyCode.None));
            Flush();
        }

        public static void Key(KeyCode key)
        {
            inputFrames.Enqueue(() => SetInput(null, TouchPhase.Ended, false, key));
            Flush();
        }

        public static void Type(string text)
        {
            GUI.typed = text;
            Step();
        }

        // Clicks the middle of the last frame's button or toggle whose style name or text is the given name.
        public static bool Press(string name)
        {
            GUIEntry entry = Drawn.LastOrDefault(e => (e.kind == "button" || e.kind.StartsWith("toggle")) && (e.style == name || e.text == name));
            if (entry == null)
            {
                return false;
            }
            Click(entry.rect.x + entry.rect.width / 2, entry.rect.y + entry.rect.height / 2);
            return true;
        }

        static void Flush()
        {
            while (inputFrames.Count > 0)
            {
                Step();
            }
        }

        // Active objects: name, tag, position, heading and the clip playing.
        public static IEnumerable<string> DescribeObjects()
        {
            foreach (GameObject go in ActiveObjects())
            {
                Animation a = go.GetComponent<Animation>();
                yield return go.name + " [" + go.tag + "] at " + go.transform.position + " heading " + go.transform.eulerAngles.y.ToString("0") + (a != null && a.Playing != null ? " playing " + a.Playing : "");
            }
        }

        public static IEnumerable<string> DescribePrefs()
        {
            return PlayerPrefs.All.Select(p => p.Key + " = " + p.Value);
        }
    }
}
