/*
 * Applies one music volume and one SFX volume to two lists of AudioSources, with a temporary mute
 * that sends 0 to every source but keeps the stored levels. Levels come in through SetVolume or
 * through the settings events subscribed in Awake, and each change is applied to the sources at
 * once.
 */
using UnityEngine;

namespace WildWestSaga.Audio
{
    public class AudioController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so Instance is null until an AudioController wakes, and the last one to
        /// wake replaces any earlier one.
        /// </summary>
        private static AudioController instance;

        [SerializeField] private Profile.SettingsController settingsCon;
        [Tooltip("Reference to the music source to change the volume.")]
        [SerializeField] private AudioSource[] musicSources;
        [Tooltip("All sfx sources to be updated by this audio controller.")]
        [SerializeField] private AudioSource[] audioSources;

        /// <summary>
        /// While this is true the update methods write 0, but the stored volumes still change, so
        /// unmuting restores the latest levels.
        /// </summary>
        private bool isTemporaryMuted = false;
        [SerializeField] private float musicVolumeValue = 1f;
        [SerializeField] private float sfxVolumeValue = 1f;

        public static AudioController Instance { get { return instance; } }

        /// <summary>
        /// Applies the serialized starting volumes before subscribing; settingsCon must be assigned
        /// or the subscription throws.
        /// </summary>
        private void Awake()
        {
            instance = this;
            updateSFXAudioSources();
            updateMusicAudioSource();

            settingsCon.MusicChangedEvent += onMusicChanged;
            settingsCon.SFXChangedEvent += onSfxChanged;
        }

        public void SetVolume(float newMusicVolume, float newSfxVolume)
        {
            musicVolumeValue = newMusicVolume;
            sfxVolumeValue = newSfxVolume;

            updateSFXAudioSources();
            updateMusicAudioSource();
        }

        /// <summary>
        /// Mute calls are not counted: one TemporaryUnmute undoes any number of them.
        /// </summary>
        public void TemporaryMute()
        {
            isTemporaryMuted = true;
            updateSFXAudioSources();
            updateMusicAudioSource();
        }

        public void TemporaryUnmute()
        {
            isTemporaryMuted = false;
            updateSFXAudioSources();
            updateMusicAudioSource();
        }

        private void updateSFXAudioSources()
        {
            float vol = isTemporaryMuted ? 0f : sfxVolumeValue;

            for (var k = 0; k < audioSources.Length; k++)
            {
                audioSources[k].volume = vol;
            }
        }

        private void updateMusicAudioSource()
        {
            float vol = isTemporaryMuted ? 0f : musicVolumeValue;

            for (var k = 0; k < musicSources.Length; k++)
            {
                musicSources[k].volume = vol;
            }
        }

        private void onSfxChanged(float value)
        {
            sfxVolumeValue = value;
            updateSFXAudioSources();
        }

        private void onMusicChanged(float value)
        {
            musicVolumeValue = value;
            updateMusicAudioSource();
        }
    }
}
