// Stand-in for the Unity engine: objects, game objects, components and the hierarchy.
// No rendering, physics engine or editor: only what the game's scripts call.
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
        public string name { get; set; }

        public static implicit operator bool (Object o) => (object)o != null && !o.destroyed;

        public static T Instantiate<T> (T original) where T : Object => Clone (original, null, null);
        public static T Instantiate<T> (T original, Transform parent) where T : Object => Clone (original, parent, null);
        /// <summary>
        /// The rotation argument is ignored here, while Unity applies it to the clone.
        /// </summary>
        public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object => Clone (original, null, position);

        public static void Destroy (Object obj, float t = 0f) => Host.Destroy (obj, t);

        public static void DontDestroyOnLoad (Object target)
        {
            Transform t = ((target as GameObject) ?? ((Component)target).gameObject).transform;
            while (t.parent) t = t.parent;
            t.gameObject.kept = true;
        }

        // Copies the whole hierarchy under the original, then points every reference that the copies
        // hold to a part of the original at the clone's own part, as Unity does.
        static T Clone<T> (T original, Transform parent, Vector3? position) where T : Object
        {
            GameObject source = (original as GameObject) ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object> ();
            GameObject copy = CopyTree (source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component> ())
                for (Type type = c.GetType (); type != typeof (Component); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue (c, Remap (f.GetValue (c), map));
            if (parent) copy.transform.parent = parent;
            else Host.roots.Add (copy);
            Vector3 local = source.transform.position - (source.transform.parent ? source.transform.parent.position : Vector3.zero);
            copy.transform.position = position ?? (parent ? parent.position + local : source.transform.position);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree (GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject (source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            copy.components.Clear ();
            foreach (Component c in source.components) {
                // MemberwiseClone copies every field of a component, private and unserialized ones
                // too, whereas Unity's Instantiate copies only serialized fields.
                var clone = (Component)c.MemberwiseClone ();
                clone.gameObject = copy;
                clone.Fresh ();
                map[c] = clone;
                copy.components.Add (clone);
                if (c is Transform) copy.transform = (Transform)clone;
            }
            foreach (Transform child in source.transform.children) {
                GameObject c = CopyTree (child.gameObject, map);
                c.transform.parentTransform = copy.transform;
                copy.transform.children.Add (c.transform);
            }
            return copy;
        }

        static object Remap (object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue (o, out Object mapped)) return mapped;
            // Only single references and arrays are remapped. References held in a List stay
            // pointed at the original, unlike Unity, which remaps serialized lists as well.
            if (value is Object[] array && array.Any (e => e != null && map.ContainsKey (e))) {
                var copy = (Object[])array.Clone ();
                for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap (copy[i], map);
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component> ();
        internal bool kept;
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject (string name = "GameObject") : this (name, true) { }

        internal GameObject (string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add (transform);
            if (inScene) Host.roots.Add (this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes: OnEnable and OnDisable are not called, as they would be in Unity.
        /// </summary>
        public void SetActive (bool value) => activeSelf = value;

        public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

        public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

        public Component AddComponent (Type type)
        {
            var c = (Component)Activator.CreateInstance (type);
            c.gameObject = this;
            if (c is Transform t) {
                // A RectTransform takes the place of the plain Transform.
                Transform parent = transform.parentTransform;
                if (parent) parent.children[parent.children.IndexOf (transform)] = t;
                t.parentTransform = parent;
                t.position = transform.position;
                components.Remove (transform);
                transform = t;
            }
            components.Add (c);
            return c;
        }

        public void SendMessage (string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToList ()) {
                MethodInfo method = Host.FindMethod (m.GetType (), methodName);
                if (method == null) continue;
                received = true;
                ParameterInfo[] p = method.GetParameters ();
                object arg = p.Length == 1 && value is IConvertible && p[0].ParameterType.IsPrimitive ? Convert.ChangeType (value, p[0].ParameterType) : value;
                method.Invoke (m, p.Length == 0 ? null : new[] { arg });
            }
            if (!received) Console.WriteLine ("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T> () => gameObject.GetComponent<T> ();
        internal virtual void Fresh () { }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<(string method, float time)> invokes = new List<(string, float)> ();
        internal List<Coroutine> routines = new List<Coroutine> ();

        internal override void Fresh ()
        {
            awoken = started = false;
            invokes = new List<(string, float)> ();
            routines = new List<Coroutine> ();
        }

        public void Invoke (string methodName, float time) => invokes.Add ((methodName, Time.time + time));

        public Coroutine StartCoroutine (IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (c.Step ()) routines.Add (c);
            return c;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        float until, realUntil;
        int frame;

        // A little slack, so that float clocks do not make a wait overshoot by a frame.
        internal bool Ready => Time.frameCount > frame && Time.time + 1e-3f >= until && Time.unscaledTime + 1e-3f >= realUntil;

        // Runs the routine to its next yield and notes what it waits for; false once it has ended.
        internal bool Step ()
        {
            if (!routine.MoveNext ()) return false;
            frame = Time.frameCount;
            until = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            realUntil = Time.unscaledTime + ((routine.Current as WaitForSecondsRealtime)?.seconds ?? 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds (float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime (float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform> ();
        internal Transform parentTransform;

        internal override void Fresh ()
        {
            children = new List<Transform> ();
            parentTransform = null;
        }
        Vector3 worldPosition;
        public Vector3 localScale = Vector3.one;

        // Children move with their parent.
        public Vector3 position {
            get => worldPosition;
            set {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += delta;
            }
        }

        public Transform parent {
            get => parentTransform;
            set {
                if (parentTransform) parentTransform.children.Remove (this);
                else Host.roots.Remove (gameObject);
                parentTransform = value;
                if (value) value.children.Add (this);
                else Host.roots.Add (gameObject);
            }
        }

        /// <summary>
        /// Moves in world space, whereas Unity's Translate defaults to the object's own space,
        /// which differs once the object is rotated.
        /// </summary>
        public void Translate (Vector3 translation) => position += translation;
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class ScriptableObject : Object { }

    [AttributeUsage (AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { }
}
