// Stand-in for UnityEngine's Component, Behaviour, MonoBehaviour and ScriptableObject (the engine is not rebuilt): messages by name and coroutines on the frame loop.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        /// <summary>
        /// This is a plain string comparison, so an undefined tag simply gives false; Unity reports
        /// an undefined tag as an error.
        /// </summary>
        public bool CompareTag(string t) { return m_GameObject.tag == t; }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb == null || !mb.awoken || !gameObject.activeInHierarchy) return;
                FrameLoop.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return FrameLoop.Start(this, routine); }
        public void StopCoroutine(Coroutine routine) { FrameLoop.Stop(this, c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { FrameLoop.Stop(this, c => c.routine == routine); }
        public void StopAllCoroutines() { FrameLoop.StopAll(this); }

        /// <summary>
        /// This runs as a coroutine, so StopAllCoroutines cancels it here, unlike Unity, whose
        /// StopAllCoroutines leaves pending invokes alone.
        /// </summary>
        public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }
        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            FrameLoop.Send(this, methodName);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type t)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(t, true);
            FrameLoop.Send(so, "Awake");
            FrameLoop.Send(so, "OnEnable");
            return so;
        }
    }
}
