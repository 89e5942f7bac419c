// Stand-in for the Unity engine: objects, components and the transform tree, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // as in Unity, a destroyed object compares equal to null
        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null || (object)b == null)
            {
                return ((object)a == null || a.destroyed) && ((object)b == null || b.destroyed);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        // gone at the end of the step, or after t seconds
        public static void Destroy(Object obj, float t = 0)
        {
            if ((object)obj != null) Engine.doomed[obj] = Time.time + t;
        }

        internal void Kill()
        {
            destroyed = true;
            if (this is GameObject g)
            {
                g.components.ForEach(c => c.destroyed = true);
                g.transform.children.ForEach(c => c.gameObject.Kill());
                Engine.objects.Remove(g);
            }
            else if (this is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        // a live copy of the whole tree; references inside the original point at the copy's counterparts
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, map);
            // Every field, private ones included, is carried into the copy and remapped here,
            // while Unity's Instantiate carries over only the fields its serializer handles.
            foreach (object o in map.Values) Serialize(o, map);
            copy.asset = false;
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<MonoBehaviour>().ToList()) Engine.Send(c, "Awake");
            return copy;
        }

        static GameObject Copy(GameObject g, Dictionary<object, object> map)
        {
            // The copy keeps the original's name, unlike Unity, which appends (Clone) to it.
            var copy = (GameObject)g.MemberwiseClone();
            map[g] = copy;
            Engine.objects.Add(copy);
            copy.components = g.components.Select(c => (Component)(map[c] = c.MemberwiseClone())).ToList();
            foreach (var m in copy.components.OfType<MonoBehaviour>())
            {
                m.started = false;
                m.invokes = new List<MonoBehaviour.Repeat>();
            }
            g.transform.children.ForEach(t => Copy(t.gameObject, map));
            return copy;
        }

        // what Unity's serializer does to a component's fields: null arrays and lists become empty, references are remapped
        internal static void Serialize(object o, Dictionary<object, object> map)
        {
            for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    Type ft = f.FieldType;
                    if (v == null && f.IsPublic && (ft.IsArray || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)))
                    {
                        f.SetValue(o, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                    }
                    else if (v is Array a)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
                        f.SetValue(o, b);
                    }
                    else if (v is IList l && ft.IsGenericType)
                    {
                        var n = (IList)Activator.CreateInstance(ft);
                        foreach (object e in l) n.Add(Map(e, map));
                        f.SetValue(o, n);
                    }
                    else if (v is Object)
                    {
                        f.SetValue(o, Map(v, map));
                    }
                }
            }
        }

        static object Map(object v, Dictionary<object, object> map) => v != null && map.TryGetValue(v, out object m) ? m : v;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        // a prefab or a resource: kept out of the running scene, with all below it; its copies are live
        public bool asset;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        internal bool live
        {
            get
            {
                Transform t = transform;
                while (t.parent != null) t = t.parent;
                return !destroyed && !t.gameObject.asset;
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Serialize(c, new Dictionary<object, object>());
            // Only Awake is sent here; Unity also sends OnEnable to an enabled script on an active
            // object.
            if (live) Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Any tag gives an array, empty if nothing matches, unlike Unity, which throws for a tag
        /// not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.live && g.tag == tag).ToArray();

        // calls the method by name on every script of this object, with the value where the method takes one
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
            {
                // A method name that no script defines is silently ignored here, while Unity's
                // SendMessage logs an error by default when nothing receives it.
                if (value == null || !Engine.Send(c, methodName, value)) Engine.Send(c, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Repeat
        {
            public string method;
            public float next, rate;
        }

        internal bool started;
        internal List<Repeat> invokes = new List<Repeat>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
        }

        internal void RunInvokes()
        {
            foreach (var r in invokes.Where(r => r.next <= Time.time).ToList())
            {
                r.next += r.rate;
                Engine.Send(this, r.method);
            }
        }
    }

    // only translation is passed down the tree: a child's world position is its parent's plus its local position
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// Translate moves along world axes here, ignoring rotation, whereas Unity by default moves
        /// along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
    }
}
