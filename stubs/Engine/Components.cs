// Stand-in for the engine's AudioSource and Animator: state on the loop's clock, no sound or drawing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;
        double started;

        // Playing for the clip's length from Play, on the loop's clock.
        public bool isPlaying { get { return playing && clip != null && EngineLoop.now < started + clip.length - 1e-6; } }

        public void Play()
        {
            playing = true;
            started = EngineLoop.now;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }
}
