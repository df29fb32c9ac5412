// Stand-in for UnityEngine.Object: name, Instantiate of a prefab, deferred Destroy, "destroyed is null".
using System;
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
            get { return this is Component c ? c.go.name : objName; }
            set { if (this is Component c) c.go.name = value; else objName = value; }
        }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x || y ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        /// <summary>
        /// Only GameObjects; Unity also destroys components and assets.
        /// </summary>
        public static void Destroy(GameObject obj) { if (obj) EngineLoop.toDestroy.Add(obj); }

        // Clones a prefab object with its children, components and their serialized fields.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = cloneTree(original, null, map);
            foreach (var pair in map)
                if (pair.Key is Component)
                    copyFields(pair.Key, pair.Value, map);
            root.name = original.name + "(Clone)";
            GameObject.Refresh(root);
            return root;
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

        // Copies the plain values and the object references of the fields the engine serializes (public or
        // [SerializeField]; every field of an engine type), pointing references into the prefab at the clone's own objects.
        static void copyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        continue;
                    object v = f.GetValue(from);
                    if (v is Object o)
                        f.SetValue(to, map.TryGetValue(o, out Object m) ? m : o);
                    else if (v == null || v is string || v.GetType().IsValueType)
                        f.SetValue(to, v);
                }
        }
    }
}
