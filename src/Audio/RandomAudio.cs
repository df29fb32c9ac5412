using UnityEngine;

namespace WildWestSaga.Audio
{
    public class RandomAudio : MonoBehaviour
    {
        [SerializeField] private AudioClip[] audios;
        private AudioSource audioSrc;

        //Plays a random audio clip from the given audios.
        public void PlayRandomAudioClip()
        {
            //Grab the AudioSource component
            if (audioSrc == null)
            {
                // Fetched lazily on first play and cached; needs an AudioSource on this object.
                audioSrc = GetComponent<AudioSource>();
            }

            //Play random audio.
            audioSrc.clip = audios[Random.Range(0, audios.Length)];
            // An empty audios array makes the index 0 and throws.
            audioSrc.Play();
        }
    }
}
