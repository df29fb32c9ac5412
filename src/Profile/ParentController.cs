/*
 * Drives the family panel: it shows the player's family id kept in ObscuredPrefs, lets a player
 * without a stored parent submit one, and builds invite deep links that carry that id. OnEnable
 * picks one of three layouts: no id, an id without a parent, or an id with a parent. Without an id
 * it arms a flag that Update polls until the network is reachable, then it raises PlayerCheckEvent
 * once. A submitted parent is only validated here and handed to PlayerSetParent subscribers, and
 * RecheckInfo can reapply the layout afterwards.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Firebase.DynamicLinks;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.PopUp;

namespace WildWestSaga.Profile
{
    public class ParentController : MonoBehaviour
    {
        #region Variables

        /// <summary>
        /// ObscuredPrefs key under which the player's own family id is stored; its presence decides
        /// which layout OnEnable shows.
        /// </summary>
        public const string UID_KEY = "uid";
        /// <summary>
        /// ObscuredPrefs key for the chosen parent id; once it exists, the parent input and the
        /// submit button stay hidden and HasParent returns true.
        /// </summary>
        public const string UID_PARENT_KEY = "parent_uid";
        public const string INVITE_PARENT_KEY = "parent";
        public const string USERNAME = "username";

        [Tooltip("Text showing the unique id of the player.")]
        [SerializeField] private Text label;
        [Tooltip("Player's parent id to give to other players.")]
        [SerializeField] private Text uniqueIdTxt;

        [Tooltip("Player's parent id to give to other players. Used as selectable for platforms that support mouse cursor.")]
        [SerializeField] private InputField uniqueIdInputTxt;

        [Tooltip("Input for parent id or label if already provided.")]
        [SerializeField] private InputField input;
        [Tooltip("Button game object to submit a parent. Hides when a parent already exists.")]
        [SerializeField] private GameObject submitParentBtn;
        [Tooltip("Reference to the label showing that the parent has already been submitted.")]
        [SerializeField] private Text messageTxt;
        [Tooltip("Button for copying to clipboard. Will be hidden when on platform with mouse cursor.")]
        [SerializeField] private GameObject copyToClipboardGO;
        [Tooltip("Button to invite other people to the game by sharing their uid. Button will be only visible in android and ios.")]
        [SerializeField] private GameObject inviteGO;
        [SerializeField] private Text familySizeText;
        [SerializeField] private Text linkLabel;
        /// <summary>
        /// Set to true only in the no-id branch of OnEnable; Update clears it after firing
        /// PlayerCheckEvent, so the event is raised once per enable.
        /// </summary>
        private bool checkInternetAccessibility;

        public event Action PlayerCheckEvent;
        public event ActionParent PlayerSetParent;
        public delegate void Action();
        public delegate void ActionParent(string newParentUid);
        #endregion Variables

        #region UnityMethods
        private void Awake()
        {
            checkInternetAccessibility = false;
            uniqueIdTxt.gameObject.SetActive(true);
            uniqueIdInputTxt.gameObject.SetActive(false);
            copyToClipboardGO.SetActive(true);
            inviteGO.SetActive(true);
            // Shows only the first 25 characters of the long invite link followed by an ellipsis;
            // copying and sharing build the full link again.
            linkLabel.text = DeepLinksHandler.Instance.CreateAndDisplayLongLink(getInviteParams()).AbsoluteUri.Substring(0,25) +"...";
        }
        private void OnEnable()
        {
            // Without a stored id there is nothing to invite with, so the invite and copy buttons
            // are hidden.
            bool hasUidKey = ObscuredPrefs.HasKey(UID_KEY);
            inviteGO.SetActive(hasUidKey);
            copyToClipboardGO.SetActive(hasUidKey);
            if (hasUidKey)
            {
                checkInternetAccessibility = false;
                string uid = ObscuredPrefs.GetString(UID_KEY);
                int familySize = GameManager.Instance.progressData.familySize;
                label.text = "Your Unique Family ID is:";
                uniqueIdTxt.text = uniqueIdInputTxt.text = uid;
                familySizeText.text = familySize.ToString();
                // With a parent stored, the field is filled but hidden along with the submit
                // button, so no second parent can be submitted here.
                if (ObscuredPrefs.HasKey(UID_PARENT_KEY))
                {
                    input.text = ObscuredPrefs.GetString(UID_PARENT_KEY);
                    input.gameObject.SetActive(false);
                    submitParentBtn.SetActive(false);
                    messageTxt.gameObject.SetActive(false);
                }
                else
                {
                    input.gameObject.SetActive(true);
                    input.interactable = true;
                    submitParentBtn.SetActive(true);
                    messageTxt.gameObject.SetActive(false);
                }
            }
            else
            {
                label.text = "No unique Family ID received yet";
                uniqueIdInputTxt.text = uniqueIdTxt.text = string.Empty;
                input.gameObject.SetActive(true);
                // The parent field stays visible but locked, and submitting stays hidden until an
                // id arrives; setting the flag makes Update watch for connectivity.
                input.interactable = false;
                
                submitParentBtn.SetActive(false);
                messageTxt.gameObject.SetActive(true);
                messageTxt.text = "Connect to the internet to receive your unique Family ID";
                checkInternetAccessibility = true;
            }
            
        }
        private void Update()
        {
            // The event fires on the first frame that reachability is anything but NotReachable,
            // and the flag is cleared even when no one is subscribed.
            if (checkInternetAccessibility && Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (PlayerCheckEvent != null)
                    PlayerCheckEvent();
                checkInternetAccessibility = false;
            }
        }
        #endregion UnityMethods

        #region PublicMethods
        public bool HasParent()
        {
            return ObscuredPrefs.HasKey(UID_PARENT_KEY);
        }

        internal void ShowParentConfirmation()
        {
            //after a player gets a parent, show a message of gratefulness
            if (ObscuredPrefs.HasKey(UID_PARENT_KEY))
            {
                PopUpManager.Instance.ShowPopUp(() => closePopUp(), "You now have a happy family! Wish someone could paint this moment.");
                PopUpManager.Instance.HideNoButton();
                PopUpManager.Instance.ChangeYesButtonText("OK!");
            }
        }
        private void closePopUp()
        {
            PopUpManager.Instance.ClosePopUp();
        }
        public void RecheckInfo()
        {
            // Reapplies the OnEnable layout from the current ObscuredPrefs contents, for use after
            // the stored id or parent has changed.
            OnEnable();
        }

        public void SetParent()
        {
            // Upper-cases the typed id before validation, so both the comparison with the player's
            // own displayed id and the value passed to PlayerSetParent use upper case.
            string newParentUid = input.text.ToUpper();
            SetParent(newParentUid);
        }
        /// <summary>
        /// Rejects an empty id and the player's own id with a single-button popup; any other value
        /// goes unchanged to PlayerSetParent subscribers, and nothing is stored here.
        /// </summary>
        public void SetParent(string newParentUid)
        {
            //error if entering null answer
            if (newParentUid.Length < 1)
            {
                PopUpManager.Instance.ShowPopUp(() => closePopUp(), "Hold your horses", "Please make sure that the family ID you entered is correct.");
                PopUpManager.Instance.HideNoButton();
                PopUpManager.Instance.ChangeYesButtonText("OK!");
            }
            else if(newParentUid == uniqueIdTxt.text)
            {
                PopUpManager.Instance.ShowPopUp(() => closePopUp(), "Hold your horses", "You can not be a family on your own. Give your Family ID to your friends and earn 5 gold per family member each time they GO West!");
                PopUpManager.Instance.HideNoButton();
                PopUpManager.Instance.ChangeYesButtonText("OK!");
            }
            else
            {
                if (PlayerSetParent != null)
                    PlayerSetParent(newParentUid);
            }
        }

        public void CopyInviteToClipboard()
        {
            // Requests a short link asynchronously; if that task is cancelled or faults, the
            // continuation builds the long link instead, so a link is copied in either case.
            DeepLinksHandler.Instance.CreateAndDisplayShortLinkAsync(getInviteParams()).ContinueWith(task => {
                string link;
                if (task.IsCanceled || task.IsFaulted)
                {
                    Debug.LogWarning("Short link could not be created. Creating long link");
                    link = DeepLinksHandler.Instance.CreateAndDisplayLongLink(getInviteParams()).AbsoluteUri;
                }
                else
                {
                    link = task.Result.Url.ToString();
                }

                UniPasteBoard.SetClipBoardString(link);
            });
        }
        public void ShareParentId()
        {
            
            // Uses the same short-link flow with a long-link fallback as CopyInviteToClipboard,
            // but logs whether the task faulted or was cancelled and passes the link to the native
            // share sheet.
            DeepLinksHandler.Instance.CreateAndDisplayShortLinkAsync(getInviteParams()).ContinueWith(task => {
                string link;
                if (task.IsCanceled || task.IsFaulted)
                {
                    if (task.IsFaulted)
                        Debug.LogWarning("GetShortLinkAsync encountered an error: " + task.Exception);
                    else
                        Debug.LogWarning("GetShortLinkAsync was canceled.");

                    link = DeepLinksHandler.Instance.CreateAndDisplayLongLink(getInviteParams()).AbsoluteUri;
                }
                else
                {
                    link = task.Result.Url.ToString();
                }
                NativeShare.Share(link, "Play Wild West Saga for FREE!", true, "text/html", "Share Via");
            });
        }
        #endregion PublicMethods

        #region PrivateMethods
        private Dictionary<string,string> getInviteParams()
        {
            // Builds a single-entry map from the parent parameter to the id currently shown in
            // uniqueIdTxt.
            return new Dictionary<string, string>(1)
            {
                {INVITE_PARENT_KEY, uniqueIdTxt.text }
            };
        }
        #endregion PrivateMethods
    }
}
