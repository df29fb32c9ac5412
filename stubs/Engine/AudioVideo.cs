// Stand-in for UnityEngine.Audio (mixer snapshots) and UnityEngine.Video (VideoPlayer, which shows nothing here).
namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        // The snapshot last transitioned to.
        public static AudioMixerSnapshot active;

        public void TransitionTo(float timeToReach) { active = this; }
    }
}

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public class VideoPlayer : Component
    {
        public VideoSource source;
        public string url;

        public void Play() { }

        public void Stop() { }
    }
}
