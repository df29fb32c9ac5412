/*
 * Plays endless music as a chain of randomly chosen sections, with a base track and a piano track
 * started together, and switches between a base mix and a piano mix through audio mixer snapshots.
 * Start begins on a verse1 clip; Update sees when the base clip has ended and picks the next
 * section from musicSection. Each base array and its piano partner share one random index, so they
 * need the same length, with clip i of one matching clip i of the other. Turning the piano off
 * also plays a random closing sting on a third source.
 */
using UnityEngine;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

namespace WildWestSaga.Audio
{
    public class MusicControl : MonoBehaviour
    {
        public AudioMixerSnapshot Base;
        public AudioMixerSnapshot WithPiano;
        public AudioClip[] closePianoStingers;
        public AudioClip[] verse1;
        public AudioClip[] verse1Piano;
        public AudioClip[] verse2;
        public AudioClip[] verse2Piano;
        public AudioClip[] chorus;
        public AudioClip[] chorusPiano;
        public AudioClip[] middle8;
        public AudioClip[] middle8Piano;
        public AudioSource BaseSource;
        public AudioSource PianoSource;
        public AudioSource StingSource;

        /// <summary>
        /// Position in the song cycle. Update compares it with fixed strings, so any other value
        /// stops the music from moving on.
        /// </summary>
        public string musicSection = string.Empty;
        /// <summary>
        /// Transition times in seconds for the snapshots; Start sets both to 0, so mix changes are
        /// instant.
        /// </summary>
        private float m_TransitionIn;
        private float m_TransitionOut;

        /// <summary>
        /// Keeps repeated calls from restarting a transition or playing the sting again.
        /// </summary>
        private bool PianoEnabled;

        private void Start()
        {
            m_TransitionIn = 0;
            m_TransitionOut = 0;
            // The int form of Random.Range leaves out the upper bound, so i is always a valid
            // index into verse1.
            var i = Random.Range(0, verse1.Length);
            BaseSource.clip = verse1[i];
            PianoSource.clip = verse1Piano[i];
            musicSection = "verse1";
            BaseSource.Play();
            // Both sources start on the same frame so the piano stays in time; the active snapshot
            // decides whether it is heard.
            PianoSource.Play();

        }

        private void PlayClosePianoSting()
        {
            var i = Random.Range(0, closePianoStingers.Length);
            StingSource.clip = closePianoStingers[i];
            StingSource.Play();
        }

        /// <summary>
        /// Order: verse1, verse2, chorus, verse3, verse4, chorus2, chorus3, then either verse1 or
        /// middle8, and middle8 goes back to verse1. verse3 and verse4 reuse the verse1 and verse2
        /// clips. Only BaseSource is checked, so a longer piano clip is cut off when the next pair
        /// starts.
        /// </summary>
        private void Update()
        {
            if (!BaseSource.isPlaying)
            {

                if (musicSection == "verse1")
                {
                    var i = Random.Range(0, verse2.Length);
                    BaseSource.clip = verse2[i];
                    PianoSource.clip = verse2Piano[i];
                    musicSection = "verse2";
                    BaseSource.Play();
                    PianoSource.Play();
                }
                else if (musicSection == "verse2")
                {
                    var i = Random.Range(0, chorus.Length);
                    BaseSource.clip = chorus[i];
                    PianoSource.clip = chorusPiano[i];
                    musicSection = "chorus";
                    BaseSource.Play();
                    PianoSource.Play();
                }
                else if (musicSection == "chorus")
                {
                    var i = Random.Range(0, verse1.Length);
                    BaseSource.clip = verse1[i];
                    PianoSource.clip = verse1Piano[i];
                    musicSection = "verse3";
                    BaseSource.Play();
                    PianoSource.Play();
                }
                else if (musicSection == "verse3")
                {
                    var i = Random.Range(0, verse2.Length);
                    BaseSource.clip = verse2[i];
                    PianoSource.clip = verse2Piano[i];
                    musicSection = "verse4";
                    BaseSource.Play();
                    PianoSource.Play();
                }
                else if (musicSection == "verse4")
                {
                    var i = Random.Range(0, chorus.Length);
                    BaseSource.clip = chorus[i];
                    PianoSource.clip = chorusPiano[i];
                    musicSection = "chorus2";
                    BaseSource.Play();
                    PianoSource.Play();
                }
                else if (musicSection == "chorus2")
                {
                    var i = Random.Range(0, chorus.Length);
                    BaseSource.clip = chorus[i];
                    PianoSource.clip = chorusPiano[i];
                    musicSection = "chorus3";
                    BaseSource.Play();
                    PianoSource.Play();
                }
                else if (musicSection == "chorus3")
                {
                    // Gives 0 or 1, an even chance of restarting at verse1 or playing middle8.
                    var i = Random.Range(0, 2);
                    if (i == 0)
                    {
                        var j = Random.Range(0, verse1.Length);
                        BaseSource.clip = verse1[j];
                        PianoSource.clip = verse1Piano[j];
                        musicSection = "verse1";
                        BaseSource.Play();
                        PianoSource.Play();
                    }
                    else
                    {
                        var j = Random.Range(0, middle8.Length);
                        BaseSource.clip = middle8[j];
                        PianoSource.clip = middle8Piano[j];
                        musicSection = "middle8";
                        BaseSource.Play();
                        PianoSource.Play();
                    }
                }
                else if (musicSection == "middle8")
                {
                    var i = Random.Range(0, verse1.Length);
                    BaseSource.clip = verse1[i];
                    PianoSource.clip = verse1Piano[i];
                    musicSection = "verse1";
                    BaseSource.Play();
                    PianoSource.Play();
                }
            }
        }

        public void EnablePiano()
        {
            if (!PianoEnabled)
            {
                WithPiano.TransitionTo(m_TransitionIn);
                PianoEnabled = true;
            }
        }

        public void DisablePiano()
        {
            if (PianoEnabled)
            {
                // The sting plays while the mix fades back to the base snapshot.
                Base.TransitionTo(m_TransitionOut);
                PlayClosePianoSting();
                PianoEnabled = false;
            }
        }
    }
}
