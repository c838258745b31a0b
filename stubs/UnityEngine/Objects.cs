// Plain stand-in for Unity's object model (UnityEngine): objects, game objects, components,
// transforms and behaviours, with Unity's documented meaning. Destroyed objects equal null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Unity shows the namespace-qualified type, as in "Cube (UnityEngine.GameObject)", while
        /// this stub shows only the short type name.
        /// </summary>
        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                Engine.ScheduleDestroy(obj, Time.time + t);
            }
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = Engine.Clone(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.AfterInstantiate(clone, map);
            return (Object)map[original];
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed)
                    {
                        return c;
                    }
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal bool inScene;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Register(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
                {
                    f.SetValue(c, new GUIStyle { name = f.Name });
                }
            }
            components.Add(c);
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.type) == null)
                {
                    AddComponent(r.type);
                }
            }
            Engine.AfterAddComponent(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault(c => !(c as Object).destroyed);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().Where(c => !(c as Object).destroyed).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        public T[] GetComponentsInParent<T>()
        {
            List<T> found = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                found.AddRange(t.gameObject.GetComponents<T>());
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Engine.AwakeTree(this);
            }
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>())
                {
                    Engine.Send(b, methodName, value);
                }
            }
        }

        /// <summary>
        /// This stub matches the whole name only, while Unity's Find also treats a name containing
        /// '/' as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
        }

        /// <summary>
        /// A tag that is not defined just finds nothing here and in FindGameObjectsWithTag, unlike
        /// Unity, which throws for such a tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.ActiveObjects().Where(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInParent<T>() { return gameObject.GetComponentsInParent<T>(); }

        public void SendMessageUpwards(string methodName, object value)
        {
            gameObject.SendMessageUpwards(methodName, value);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = p;
                rotation = r;
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform = value;
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting this only stores the flag, while Unity also calls OnEnable or OnDisable when the
        /// value changes on an active object.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal Coroutine waitFor;
        internal int lastFrame;
        internal bool done;
    }
}
