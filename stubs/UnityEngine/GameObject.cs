// Stand-in for UnityEngine's GameObject (the engine is not rebuilt): components (RequireComponent honoured), activity with the lifecycle messages, layer, tag, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool m_Active = true;
        [NonSerialized] internal bool dontDestroyOnLoad;
        /// <summary>
        /// This is a plain field that takes any int; Unity's setter rejects a layer outside 0 to
        /// 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is stored; Unity rejects a tag that is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        public GameObject(string name)
        {
            this.name = name;
            Attach(typeof(Transform));
            all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy { get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal Component Attach(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.m_GameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) FrameLoop.behaviours.Add(mb);
            return c;
        }

        internal RectTransform SwapToRect()
        {
            Transform old = transform;
            if (old is RectTransform r) return r;
            RectTransform rt = new RectTransform();
            rt.m_GameObject = this;
            rt.m_Parent = old.m_Parent; rt.children = old.children;
            rt.localPosition = old.m_LocalPosition; rt.localRotation = old.localRotation; rt.localScale = old.localScale;
            foreach (Transform c in rt.children) c.m_Parent = rt;
            if (old.m_Parent != null) old.m_Parent.children[old.m_Parent.children.IndexOf(old)] = rt;
            components[0] = rt;
            old.destroyed = true;
            return rt;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>
        /// DisallowMultipleComponent is not checked, so a second copy is always attached; Unity
        /// refuses such a duplicate.
        /// </summary>
        public Component AddComponent(Type t)
        {
            if (t == typeof(RectTransform)) return SwapToRect();
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Component c = Attach(t);
            if (activeInHierarchy && c is MonoBehaviour mb) FrameLoop.Wake(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t)
        {
            foreach (Component c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { List<T> l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in components) if (!c.destroyed && c is T t) results.Add(t);
        }

        internal Component[] Collect(Type t, bool children, bool parents, bool includeInactive)
        {
            List<Component> l = new List<Component>();
            Walk(this, t, children, parents, includeInactive, l);
            return l.ToArray();
        }
        static void Walk(GameObject go, Type t, bool children, bool parents, bool inactive, List<Component> l)
        {
            if (inactive || go.activeInHierarchy || (!children && !parents))
                foreach (Component c in go.components) if (!c.destroyed && t.IsInstanceOfType(c)) l.Add(c);
            if (children) foreach (Transform ch in go.transform.children.ToArray()) Walk(ch.gameObject, t, true, false, inactive, l);
            if (parents && go.transform.parent != null) Walk(go.transform.parent.gameObject, t, false, true, inactive, l);
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { T[] a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(Collect(typeof(T), true, false, includeInactive), c => (T)(object)c); }
        public T GetComponentInParent<T>() { T[] a = GetComponentsInParent<T>(false); return a.Length > 0 ? a[0] : default(T); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return Array.ConvertAll(Collect(typeof(T), false, true, includeInactive), c => (T)(object)c); }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            bool was = activeInHierarchy;
            // OnDisable runs before m_Active changes, so handlers still read activeSelf and
            // activeInHierarchy as true; in Unity both already read false there.
            if (!value && was) Deactivate(this);
            m_Active = value;
            if (value && activeInHierarchy) Activate(this);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed) FrameLoop.Wake(mb);
            foreach (Transform ch in go.transform.children.ToArray()) Activate(ch.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed)
                {
                    FrameLoop.StopAll(mb);
                    if (mb.awoken && mb.enabled) FrameLoop.Send(mb, "OnDisable");
                }
            foreach (Transform ch in go.transform.children.ToArray()) Deactivate(ch.gameObject);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in all)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (go.name == name) return go;
                if (name.Contains("/") && go.transform.parent == null)
                {
                    Transform t = go.transform.Find(name.Substring(name.IndexOf('/') + 1));
                    if (t != null && name.StartsWith(go.name + "/") && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }
    }
}
