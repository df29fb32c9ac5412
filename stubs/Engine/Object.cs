// Stand-in for UnityEngine.Object: name, Instantiate of a prefab, deferred Destroy, "destroyed is null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] string objName;
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.go is not null ? c.go.name : objName; }
            set { if (this is Component c && c.go is not null) c.go.name = value; else objName = value; }
        }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x || y ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { if (o) EngineLoop.toDestroy.Add(o); }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (T)newOf(original.GetType());
                copyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject src = original as GameObject ?? ((Component)(Object)original).go;
            GameObject root = cloneTree(src, parent, map);
            foreach (var pair in map)
                if (pair.Key is Component)
                    copyFields(pair.Key, pair.Value, map);
            root.name = src.name + "(Clone)";
            GameObject.Refresh(root);
            return (T)map[original];
        }

        static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, (Transform)Activator.CreateInstance(src.transform.GetType()));
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            for (int i = 1; i < src.components.Count; i++)
            {
                var c = (Component)Activator.CreateInstance(src.components[i].GetType(), true);
                go.attach(c);
                map[src.components[i]] = c;
            }
            if (parent != null)
                go.transform.setParent(parent);
            foreach (Transform child in src.transform)
                cloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // Copies the fields the engine serializes (public or [SerializeField]; every field of an engine
        // type), pointing references into the prefab at the clone's own objects.
        static void copyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        continue;
                    if (copyValue(f.GetValue(from), map, out object v))
                        f.SetValue(to, v);
                }
        }

        internal static object newOf(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static bool copyValue(object v, Dictionary<Object, Object> map, out object copy)
        {
            copy = v;
            Type t = v?.GetType();
            if (v == null || v is string || t.IsValueType || v is Delegate)
                return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object m)) copy = m;
                return true;
            }
            if (v is System.Array a)
            {
                var arr = System.Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (copyValue(a.GetValue(i), map, out object e)) arr.SetValue(e, i);
                copy = arr;
                return true;
            }
            if (v is IList list && t.IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (object x in list)
                    l.Add(copyValue(x, map, out object e) ? e : null);
                copy = l;
                return true;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
            {
                copy = newOf(t);
                copyFields(v, copy, map);
                return true;
            }
            return false;
        }
    }
}
