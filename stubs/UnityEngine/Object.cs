// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Clone(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map)
            {
                if (!(pair.Key is Component c) || c is Transform) continue;
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Copies every instance field declared from the component's own class down to
                    // Behaviour, private ones too, pointing references into the copied tree at
                    // their copies; Unity copies only serialized fields, so a private field
                    // without SerializeField gets its initial value there but the source's value
                    // here.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out Object inner)) v = inner;
                        f.SetValue(pair.Value, v);
                    }
                }
            }
            Engine.Awaken(clone);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.activeSelf };
            if (source.transform is RectTransform rect) go.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            go.transform.lp = source.transform.lp;
            go.transform.lr = source.transform.lr;
            go.transform.ls = source.transform.ls;
            if (parent != null) { go.transform.p = parent; parent.children.Add(go.transform); }
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform, map);
            return go;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, inScene;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Join(this);
        }
        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            active = value;
            Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if ((type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI") && !(transform is RectTransform))
            {
                var rect = new RectTransform { lp = transform.lp, lr = transform.lr, ls = transform.ls, p = transform.p, children = transform.children };
                if (rect.p != null) rect.p.children[rect.p.children.IndexOf(transform)] = rect;
                foreach (Transform child in rect.children) child.p = rect;
                components[components.IndexOf(transform)] = rect;
                rect.gameObject = this;
                transform = rect;
            }
            if (type == typeof(RectTransform)) return transform;
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }
        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components) if (c is T t) found.Add(t);
            foreach (Transform child in transform.children) child.gameObject.Collect(found);
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value)) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Engine.Live().Find(g => g.name == name); }
        /// <summary>
        /// No match gives null, as in Unity for a defined tag; Unity throws for a tag missing from
        /// its tag list, while any string is accepted here.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().Find(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().FindAll(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, while Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: adding a component here adds nothing it requires, while Unity adds
        /// the required component when it is missing.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Transform : Component
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform p;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
        Vector3 lossyScale { get { return p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }

        public Vector3 position
        {
            get { return p == null ? lp : p.position + p.rotation * Vector3.Scale(p.lossyScale, lp); }
            set { lp = p == null ? value : Divide(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale); }
        }
        public Quaternion rotation
        {
            get { return p == null ? lr : p.rotation * lr; }
            set { lr = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
        }
        static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Transform root { get { return p == null ? this : p.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform parent { get { return p; } set { SetParent(value); } }
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (p != null) p.children.Remove(this);
            p = newParent;
            if (p != null) p.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            ls = p == null ? scale : Divide(scale, p.lossyScale);
        }

        public void Rotate(float x, float y, float z) { lr = lr * Quaternion.Euler(x, y, z); }
        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Just the x and y of the local position, with no anchors or pivot, unlike Unity, which
        /// measures it from the anchors' reference point.
        /// </summary>
        public Vector2 anchoredPosition { get { return lp; } set { lp = new Vector3(value.x, value.y, lp.z); } }
    }
}
