// Stand-in for UnityEngine.GameObject: components, activity, and the Awake/OnEnable/OnDisable messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;

        public GameObject(string name) : this(name, new Transform()) { }

        internal GameObject(string name, Transform t)
        {
            this.name = name;
            attach(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        /// <summary>
        /// Internal here; Unity makes activeInHierarchy public.
        /// </summary>
        internal bool activeInHierarchy { get { return active && !destroyed && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (typeof(RectTransform).IsAssignableFrom(type) || typeof(UI.UIBehaviour).IsAssignableFrom(type))
                toRect();
            if (type == typeof(RectTransform))
                return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            attach(c);
            Refresh(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && c)
                    return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void collect<T>(GameObject g, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy)
                return;
            foreach (Component c in g.components)
                if (c is T t && c)
                    list.Add(t);
            foreach (Transform child in g.transform)
                collect(child.gameObject, list, includeInactive);
        }

        internal void attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
                EngineLoop.behaviours.Add(mb);
        }

        void toRect()
        {
            if (transform is RectTransform)
                return;
            Transform old = transform;
            var rt = new RectTransform { go = this, position = old.position, localScale = old.localScale };
            components[0] = rt;
            rt.kids = old.kids;
            foreach (Transform k in rt.kids)
                k.parentT = rt;
            if (old.parentT != null)
                old.parentT.kids[old.parentT.kids.IndexOf(old)] = rt;
            rt.parentT = old.parentT;
        }

        // Sends Awake (first time active), then OnEnable or OnDisable where a script's state changed.
        internal static void Refresh(GameObject g)
        {
            bool act = g.activeInHierarchy;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour mb))
                    continue;
                if (act && !mb.awoken && !mb.destroyed)
                {
                    mb.awoken = true;
                    EngineLoop.Send(mb, "Awake");
                }
                bool live = act && !mb.destroyed;
                if (live != mb.live)
                {
                    mb.live = live;
                    EngineLoop.Send(mb, live ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in g.transform)
                Refresh(child.gameObject);
        }
    }
}
