using Newtonsoft.Json.Linq;
using Play;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Serialized fields set and read by name, private ones and those of base types too, as the
    /// start's scene sets them.
    /// </summary>
    public static class Fields
    {
        public static void Set(object target, string name, object value)
        {
            Scene.field(target.GetType(), name).SetValue(target, value);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Scene.field(target.GetType(), name).GetValue(target);
        }

        /// <summary>
        /// A component on a GameObject of its own, its fields set before Awake.
        /// </summary>
        public static T Add<T>(params (string field, object value)[] fields) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            T component = go.AddComponent<T>();
            foreach ((string field, object value) in fields)
            {
                Set(component, field, value);
            }
            go.SetActive(true);
            return component;
        }

        /// <summary>
        /// A data asset filled from its file in src/Data/.
        /// </summary>
        public static T Asset<T>() where T : ScriptableObject
        {
            T asset = ScriptableObject.CreateInstance<T>();
            Scene.fill(asset, (JObject)Scene.read(typeof(T).Name));
            return asset;
        }
    }
}
