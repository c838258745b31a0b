// Plain stand-in for Unity's built-in components and assets (UnityEngine): colliders, rigidbody,
// animation, audio, camera, textures. They hold their state; nothing is simulated or rendered.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Default stops a clip at its length here. Loop, PingPong and ClampForever keep the state
    /// enabled for good, since Tick stops only Default and Once.
    /// </summary>
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezeRotation = 112, FreezeAll = 126 }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 min { get { return center - extents; } }

        public Vector3 max { get { return center + extents; } }

        public bool Contains(Vector3 p)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public Bounds bounds
        {
            get
            {
                Vector3 c = transform.position + transform.rotation * center;
                Vector3 half = size * 0.5f;
                Vector3 extents = Vector3.zero;
                foreach (Vector3 axis in new[] { Vector3.right * half.x, Vector3.up * half.y, Vector3.forward * half.z })
                {
                    Vector3 a = transform.rotation * axis;
                    extents += new Vector3(Mathf.Abs(a.x), Mathf.Abs(a.y), Mathf.Abs(a.z));
                }
                return new Bounds(c, extents * 2f);
            }
        }
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>
    /// This has no mesh and is tested as the box that size and center give, unlike Unity, which
    /// uses the mesh's own shape.
    /// </summary>
    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Terrain : Behaviour
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public WrapMode wrapMode;
        public float time;
        public bool enabled;
    }

    public class Animation : Behaviour, IEnumerable
    {
        internal List<AnimationState> states = new List<AnimationState>();
        Queue<string> queued = new Queue<string>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public bool isPlaying { get { return states.Any(s => s.enabled); } }

        internal string Playing { get { return states.FirstOrDefault(s => s.enabled)?.name; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
            if (this.clip == null)
            {
                this.clip = clip;
            }
        }

        public AnimationState this[string name]
        {
            get { return states.FirstOrDefault(s => s.name == name); }
        }

        public AnimationClip GetClip(string name)
        {
            return this[name]?.clip;
        }

        public int GetClipCount()
        {
            return states.Count;
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            queued.Clear();
            foreach (AnimationState s in states)
            {
                s.enabled = false;
            }
            state.enabled = true;
            state.time = 0f;
            return true;
        }

        /// <summary>
        /// This switches at once, as Play does, while Unity's CrossFade blends the two clips over
        /// 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        /// <summary>
        /// fadeLength is ignored and the switch is instant, while Unity blends over fadeLength
        /// seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public AnimationState PlayQueued(string animation)
        {
            if (isPlaying)
            {
                queued.Enqueue(animation);
            }
            else
            {
                Play(animation);
            }
            return this[animation];
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.enabled;
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }

        // A copy made by Instantiate plays on its own states, as in Unity.
        internal void CopyStates()
        {
            states = states.Select(s => new AnimationState { clip = s.clip, name = s.name, wrapMode = s.wrapMode, time = s.time, enabled = s.enabled }).ToList();
            queued = new Queue<string>(queued);
        }

        internal void Tick(float deltaTime)
        {
            foreach (AnimationState s in states.Where(s => s.enabled).ToList())
            {
                s.time += deltaTime;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if (s.time >= s.clip.length && (mode == WrapMode.Default || mode == WrapMode.Once))
                {
                    s.enabled = false;
                    if (queued.Count > 0)
                    {
                        string next = queued.Dequeue();
                        Queue<string> rest = new Queue<string>(queued);
                        Play(next);
                        foreach (string n in rest)
                        {
                            queued.Enqueue(n);
                        }
                    }
                }
            }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        /// <summary>
        /// This is a plain field that only Play and Pause set. It stays true after the clip's
        /// length has passed, unlike Unity, where isPlaying is read-only and turns false once a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        /// <summary>
        /// The empty body plays nothing, while Unity plays the clip once on this source, on top of
        /// whatever it is playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class AudioListener : Behaviour
    {
        static bool paused;

        public static bool pause
        {
            get { return paused; }
            set
            {
                if (value != paused)
                {
                    Engine.Out.WriteLine("[audio] listener " + (value ? "paused" : "resumed"));
                }
                paused = value;
            }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get { return Engine.ActiveObjects().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public static Camera current { get { return null; } }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }
}
