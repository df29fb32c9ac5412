// Stand-in for the engine's assets: ScriptableObject, Sprite, AudioClip, AssetBundle (blank placeholders).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object
        {
            // Never null; Unity returns null for unknown names.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            return asset;
        }
    }
}
