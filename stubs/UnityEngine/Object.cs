// A stand-in for the Unity engine (not Unity's code): objects, components, transforms and their life cycle.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects register with Host as scene roots unless built as templates, components attach with
    /// a global creation order, Wake calls Awake once per MonoBehaviour through an active
    /// hierarchy, and Transforms derive world position and scale by walking up their parents.
    /// </summary>
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        public static void Destroy(Object o) { if (!Dead(o)) Host.destroyQueue.Add(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.keep = true;
        }
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject g = original as GameObject;
            if (g == null) throw new ArgumentException("Instantiate: only GameObjects are copied here");
            GameObject copy = g.Copy(null);
            copy.name = g.name + "(Clone)";
            copy.Wake();
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool keep, selfActive = true, isTemplate;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            if (!Host.buildingTemplate) Host.roots.Add(this); else isTemplate = true;
        }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && (transform.parent == null ? !isTemplate : transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            selfActive = value;
            if (!was && activeInHierarchy) Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.Attach(this);
            if (activeInHierarchy && !Host.loading) c.Wake();
            return c;
        }
        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Host.AllObjects()) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray()) c.Wake();
            foreach (Transform t in transform.children.ToArray()) t.gameObject.Wake();
        }

        // 深いコピー（Instantiate用）
        internal GameObject Copy(Transform parent)
        {
            GameObject g = new GameObject(name);
            if (parent != null) { Host.roots.Remove(g); g.transform.parent_ = parent; parent.children.Add(g.transform); }
            g.tag = tag; g.layer = layer; g.selfActive = selfActive;
            g.transform.localPosition = transform.localPosition; g.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component n = c.CloneFor(g);
                g.components.Add(n);
            }
            foreach (Transform t in transform.children) t.gameObject.Copy(g.transform);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        internal long order;
        internal bool awoken;

        internal void Attach(GameObject g)
        {
            // The name is copied once, unlike Unity, where a component's name is its GameObject's;
            // clones made by CloneFor keep the original name without "(Clone)".
            gameObject = g; name = g.name; order = Host.nextOrder++;
            g.components.Add(this);
        }
        internal Component CloneFor(GameObject g)
        {
            // Fields are copied shallowly, arrays one level deeper, so references to objects
            // inside the copied hierarchy still point at the originals, unlike Unity, which
            // redirects them to the copies.
            Component n = (Component)MemberwiseClone();
            n.gameObject = g; n.order = Host.nextOrder++; n.awoken = false; n.destroyed = false;
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType.IsArray && f.GetValue(this) is Array a) f.SetValue(n, a.Clone());
            n.Cloned();
            return n;
        }
        internal virtual void Cloned() { }
        internal virtual void Wake() { awoken = true; }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal override void Wake()
        {
            if (awoken) return;
            awoken = true;
            Host.Call(this, "Awake");
        }
    }

    public class Transform : Component
    {
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parent_; }
            set
            {
                Vector3 p = position, s = lossyScale;
                if (parent_ != null) parent_.children.Remove(this); else Host.roots.Remove(gameObject);
                parent_ = value;
                if (value != null) value.children.Add(this); else Host.roots.Add(gameObject);
                position = p;
                Vector3 ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }
        public Transform root { get { return parent_ == null ? this : parent_.root; } }
        public Vector3 lossyScale
        {
            get
            {
                if (parent_ == null) return localScale;
                Vector3 p = parent_.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }
        public Vector3 position
        {
            get
            {
                // There is no rotation, unlike Unity: only parent positions and scales apply.
                if (parent_ == null) return localPosition;
                Vector3 p = parent_.position, s = parent_.lossyScale;
                return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
            }
            set
            {
                if (parent_ == null) { localPosition = value; return; }
                Vector3 p = parent_.position, s = parent_.lossyScale;
                localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        /// <summary>
        /// Matches direct children by exact name only, unlike Unity, which also follows paths such
        /// as "a/b".
        /// </summary>
        public Transform Find(string n)
        {
            foreach (Transform t in children) if (t.gameObject.name == n) return t;
            return null;
        }
    }
}
