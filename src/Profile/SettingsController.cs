/*
 * Backs the settings panel: volume bars, the social sign-in button, the username display and
 * voucher entry. It holds no audio, account or voucher logic itself; bar moves, voucher codes and
 * new usernames are forwarded through its events to subscribers. SetVolumes and the getters let
 * other code push and read the bar values. OnEnable refreshes the social button sprite and the
 * shown username each time the panel opens.
 */
using System;
using Belritia.AudioManagement;
using Belritia.Social;
using Belritia.UserData;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Analytics;
using WildWestSaga.PopUp;

using WildWestSaga.SaveLoadData;

namespace WildWestSaga.Profile
{
    public class SettingsController : MonoBehaviour, INeedAttention
    {
        #region Variables
        [SerializeField] private Scrollbar musicBar;
        [SerializeField] private Scrollbar sfxBar;
        [SerializeField] private InputField voucherInputField;
        [SerializeField] public InputField usernameInputField;
        [SerializeField] public Text usernameTextField;
        [SerializeField] private Button voucherSubmitBtn;
        [Tooltip("Text for the google play log in button to change to Connect and Disconnect.")]
        [SerializeField] private Image googlePlayBtn;
        [SerializeField] private Image MusicMask;
        [SerializeField] private Image SFXMask;
        [SerializeField] private Sprite[] googlePlayBtnStates;
        /// <summary>
        /// Voucher failure codes for a voucher that was not found, was already used, or has
        /// expired.
        /// </summary>
        public const int VOUCHER_ERROR_NOT_EXIST = 1;
        public const int VOUCHER_ERROR_ALREADY_USED = 2;
        public const int VOUCHER_ERROR_EXPIRED = 3;

        /// <summary>
        /// Reported through INeedAttention.RequiresAttention and cleared each time the panel is
        /// enabled.
        /// </summary>
        private bool requiresAttention;
        public string username = "-";
        public event ActionScrollbarChanged MusicChangedEvent;
        public event ActionScrollbarChanged SFXChangedEvent;
        public event ActionScrollbarChanged PianoChangedEvent;
        public event ActionVoucher ClaimVoucherEvent;
        public event ActionUsername EditUsernameEvent;


        public delegate void ActionScrollbarChanged(float value);
        public delegate void ActionVoucher(string code);
        public delegate void ActionUsername(string username);

        #endregion Variables
        #region UnityMethods

        
        private void Update()
        {
        }
        private void OnEnable()
        {
            requiresAttention = false;
            updateSocialButton();
            updateUsername();
        }
        #endregion UnityMethods

        #region PublicMethods

        /// <summary>
        /// Writes both bars and then calls the change handlers directly, SFX first, so listeners
        /// and fill masks get the new values even when a bar's value did not change.
        /// </summary>
        public void SetVolumes(float newMusicVolume, float newSfxVolume) {
            musicBar.value = newMusicVolume;
            sfxBar.value = newSfxVolume;
            OnSfxValueChanged();
            OnMusicValueChanged();
        }
        public float GetMusicVolume() {
            return musicBar.value;
        }
        public float GetSfxVolume() {
            return sfxBar.value;
        }
        /// <summary>
        /// Sprite index 1 means connected and index 0 disconnected, so googlePlayBtnStates needs at
        /// least two entries.
        /// </summary>
        private void updateSocialButton()
        {
            if (SocialManager.Instance.IsConnected)
            {
                googlePlayBtn.sprite = googlePlayBtnStates[1];
            }
            else
            {
                googlePlayBtn.sprite = googlePlayBtnStates[0];
            }
        }
        #endregion PublicMethods

        #region INeedAttentionMethods
        public bool RequiresAttention()
        {
            return requiresAttention;
        }
        #endregion INeedAttentionMethods

        #region OnInteractionMethods

        /// <summary>
        /// The fill mask is updated inside the null check, so with no subscriber neither the event
        /// nor the mask follows the bar.
        /// </summary>
        public void OnMusicValueChanged()
        {
            if (MusicChangedEvent != null)
            {
                MusicChangedEvent(musicBar.value);
                MusicMask.fillAmount = musicBar.value;
            }
        }
        public void OnSfxValueChanged()
        {
            if (SFXChangedEvent != null)
            {
                SFXChangedEvent(sfxBar.value);
                SFXMask.fillAmount = sfxBar.value;
            }
        }

       

        /// <summary>
        /// Sends the raw field text, empty or not, to ClaimVoucherEvent subscribers; no validation
        /// happens here.
        /// </summary>
        public void SubmitVoucher()
        {
            if (ClaimVoucherEvent != null)
                ClaimVoucherEvent(voucherInputField.text);
        }

        public void ClearVoucherInput()
        {
            voucherInputField.text = string.Empty;
        }
        /// <summary>
        /// The sprite is refreshed right after Disconnect returns. Connect reports back through a
        /// callback, which refreshes the sprite whether or not the attempt succeeded.
        /// </summary>
        public void SocialButtonClicked()
        {
            if (SocialManager.Instance.IsConnected)
            {
                SocialManager.Instance.Disconnect();
                updateSocialButton();
            }
            else
            {
                SocialManager.Instance.Connect((bool success) => {
                    updateSocialButton();
                });
            }
        }

        /// <summary>
        /// A null or empty stored username is both shown and kept as "-", so username is never
        /// empty after this runs.
        /// </summary>
        private void updateUsername() {
            username = GameManager.Instance.progressData.username;
            if (username == null || username == String.Empty) {
                usernameTextField.text = "-";
                username = "-";
            } else {
                usernameTextField.text = username;
            }
        }

        /// <summary>
        /// Records that the edit dialog was opened and saves progress before showing it; confirming
        /// the dialog runs ChangeUsername.
        /// </summary>
        public void OpenChangeUsernamePopUp() {
            GameManager.Instance.progressData.openedEditUsername = true;
            GameDataHandler.Instance.SaveState();
            PopUpManager.Instance.ShowChangeUsernamePopUp(() => ChangeUsername(),
            "Edit Your Username",
            "Enter your new username!");
        }

        /// <summary>
        /// Forwards whatever is in usernameInputField, without validation, to EditUsernameEvent
        /// subscribers.
        /// </summary>
        public void ChangeUsername() {
           if(EditUsernameEvent != null)
                EditUsernameEvent(usernameInputField.text);
   
        }


        public void OpenVoucherPopUp() {
            PopUpManager.Instance.ShowVoucherPopUp(() => SubmitVoucher(), "Voucher Code");
        }
        #endregion OnInteractionMethods

    }
}
