// Stand-in for the Unity engine's object model (not the engine itself): game objects, components,
// transforms and behaviours, with Unity's life cycle driven by Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        private static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
                return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return this == o as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (o == null)
                return;
            if (ReferenceEquals(go, null))
            {
                o.destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            go.transform.parent = null;
            foreach (Transform t in go.GetComponentsInChildren<Transform>())
            {
                Engine.Objects.Remove(t.gameObject);
                // Unity delays Destroy until the end of the current frame, but this stub destroys
                // at once, and it sends no OnDisable or OnDestroy.
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components)
                    c.destroyed = true;
            }
        }

        /// <summary>
        /// Keeps the root of the object when another scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
            while (t.parent != null)
                t = t.parent;
            t.gameObject.kept = true;
        }

        /// <summary>
        /// Copies a game object tree with its components' fields; the copy is woken if active.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject copy = Copy((GameObject)original, null);
            Engine.Activate(copy, true);
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject go = new GameObject(original.name);
            go.tag = original.tag;
            go.layer = original.layer;
            go.active = original.active;
            go.transform.parent = parent;
            go.transform.position = original.transform.position;
            go.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies fields as they are, so a field pointing into the original
                // tree still points there in the copy. Unity's Instantiate redirects such
                // references to the copied objects.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                Behaviour b = k as Behaviour;
                if (b != null)
                    b.awoken = b.started = false;
                go.components.Add(k);
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, go.transform);
            return go;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active)
                return;
            if (!value)
                Engine.Activate(this, false);
            active = value;
            if (value)
                Engine.Activate(this, true);
        }

        /// <summary>
        /// While a scene is built, Awake waits until the whole scene stands.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            components.Add(c);
            if (!Engine.Building && transform != null)
                Engine.Wake(c as Behaviour);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            // Inactive children are included here. Unity's GetComponentsInChildren without
            // includeInactive skips them.
            return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of the object, enabled or not.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public new string name { get { return gameObject.name; } }
        public string tag { get { return gameObject.tag; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    /// <summary>
    /// Positions only: the world position is the parent's plus the local one.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition, eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        /// <summary>
        /// Keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                if (!ReferenceEquals(_parent, null))
                    _parent.children.Remove(this);
                _parent = value;
                if (!ReferenceEquals(value, null))
                    value.children.Add(this);
                position = p;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float x, float y, float z)
        {
            // Euler angles are simply added here, while Unity's Rotate turns in local space by
            // default.
            eulerAngles = eulerAngles + new Vector3(x, y, z);
        }

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            double rad = 180 / Math.PI;
            // Angles are not wrapped, so a target toward -x gives a yaw of -90 where Unity's
            // eulerAngles would read 270.
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * rad), (float)(Math.Atan2(d.x, d.z) * rad), 0);
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        private bool _enabled = true;

        /// <summary>
        /// Sends OnEnable or OnDisable when the change matters to a woken behaviour.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled)
                    return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = this;
            c.routine = routine;
            if (Engine.Step(c))
                Engine.Routines.Add(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.Routines.Remove(routine);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
