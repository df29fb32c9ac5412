using UnityEngine;
using WildWestSaga.PopUp;

namespace WildWestSaga
{
    /// <summary>
    /// The game manager's sounds: the first-start question whether to play with sound, the saved
    /// volumes, and the sounds of keeping the cloud save and of closing pop-ups.
    /// </summary>
    public class GameManagerSoundHandler : MonoBehaviour
    {
        public const string PREFS_KEY_VOLUME_ASKED = "initialVolumeAsked";

        [SerializeField] private Profile.SettingsController settingsCon;
        [SerializeField] private AudioSource keepCloudSfx;
        [SerializeField] private AudioSource closedPopUpSfx;

        /// <summary>
        /// Asked only on the first start; the answer sets both volumes.
        /// </summary>
        public void ShowInitialVolumePopUp()
        {
            if (PlayerPrefs.HasKey(PREFS_KEY_VOLUME_ASKED))
            {
                return;
            }
            PlayerPrefs.SetInt(PREFS_KEY_VOLUME_ASKED, 1);
            PopUpManager.Instance.ShowPopUp(() => setInitialVolume(1f), () => setInitialVolume(0f), "Would you like to play with sound?");
            PopUpManager.Instance.ChangeYesButtonText("Yes");
            PopUpManager.Instance.ChangeNoButtonText("No");
        }

        private void setInitialVolume(float volume)
        {
            settingsCon.SetVolumes(volume, volume);
            PopUpManager.Instance.ClosePopUp();
        }

        public void LoadVolumes(float musicVolume, float sfxVolume)
        {
            settingsCon.SetVolumes(musicVolume, sfxVolume);
        }

        public void KeepCloudSave()
        {
            keepCloudSfx.Play();
        }

        public void ClosedPopUps()
        {
            closedPopUpSfx.Play();
        }
    }
}
