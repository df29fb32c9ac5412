/*
 * Turns a booster flag into the piano layer of MusicControl: true fades to the piano mix and false
 * returns to the base mix. MusicControl ignores a call that matches its current state, so repeated
 * calls only act on changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Audio
{
    public class AudioHandler : MonoBehaviour
    {
        [SerializeField] private MusicControl musicControl;

        private void activatePianoMusic()
        {
            musicControl.EnablePiano();
        }

        private void activateDefaultPianoMusic()
        {
            musicControl.DisablePiano();
        }

        internal void SetPianoActive(bool isBoosterActive)
        {
            if(isBoosterActive == true)
            {
                activatePianoMusic();
            }
            else
            {
                activateDefaultPianoMusic();
            }
        }
    }
}
