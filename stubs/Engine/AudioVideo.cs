// Stand-in for UnityEngine.Audio (mixer snapshots) and UnityEngine.Video (VideoPlayer), on the loop's clock.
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

    public class VideoClip : Object
    {
        public double length;
    }

    public class VideoPlayer : Behaviour
    {
        public VideoSource source;
        public string url;
        public VideoClip clip;
        bool playing;
        double started;

        // A clip plays for its length; a url plays until stopped.
        public bool isPlaying { get { return playing && (source == VideoSource.Url || clip == null || EngineLoop.now < started + clip.length - 1e-6); } }

        public void Play()
        {
            playing = true;
            started = EngineLoop.now;
        }

        public void Stop() { playing = false; }
    }
}
