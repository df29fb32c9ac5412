/*
 * Sends encrypted game requests and applies the server's replies to local state. PostRequest turns
 * the field dictionary into JSON, encrypts it into one "crypt" form field, raises the loading
 * overlay for some endpoints and starts the request on a coroutine. handleResponse, the base-class
 * override, hides the overlay and decrypts a successful reply. Unless the server demands an
 * update, it then writes offers, cards, identity and referral data to ObscuredPrefs. It calls the
 * caller's callback only after those writes.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;
using Belritia.Network;
using WildWestSaga;
using WildWestSaga.Network;
using CodeStage.AntiCheat.ObscuredTypes;
using Belritia.Utils;
using WildWestSaga.PopUp;
using Belritia.Crypt;
using Belritia.Tools;
using WildWestSaga.SaveLoadData;

namespace Belritia.Network
{
    public class NetworkManagerAdapter : NetworkManager
    {
        #region Events

        public delegate void Action();
        /// <summary>
        /// Raised once per adapter, the first time a reply carries getLatestVersion, after the
        /// blocking update pop-up is shown.
        /// </summary>
        public event Action UpdateGameEvent;

        public delegate void ResponseAction(JObject response);
        /// <summary>
        /// Raised after the caller's callback, for any parsed reply that has a promptSync field,
        /// successful or not.
        /// </summary>
        public event ResponseAction PromptSyncResponseEvent;

        #endregion

        /// <summary>
        /// The same key encrypts outgoing fields in PostRequest and decrypts the "crypt" reply in
        /// handleResponse.
        /// </summary>
        private const string encryptionSecret = "ENCRYPTION_SECRET_PLACEHOLDER";

        /// <summary>
        /// Latches after the first update notice so the pop-up and UpdateGameEvent are not
        /// repeated. Later replies with getLatestVersion still return early without touching prefs
        /// or calling back.
        /// </summary>
        private bool updateGameIndication;

        private LoadingOverlay loadingScreen;

        public NetworkManagerAdapter(string newServerUrl, LoadingOverlay newLoadingScreen) : base(newServerUrl) {
            loadingScreen = newLoadingScreen;
        }

        /// <summary>
        /// The outer reply read with JsonUtility. When success is true, crypt holds the encrypted
        /// JSON body. When it is false, the whole raw reply is parsed as plain JSON instead.
        /// </summary>
        private struct ServerCryptResponse {
            public bool success;
            public string crypt;
            public string error;
        }

        public override WWW PostRequest(string url, Dictionary<string, string> data, Action<JObject> onComplete)
        {
            // When offline, nothing is sent and null is returned. The request classes ignore the
            // return value, so their callback simply never runs.
            if(Application.internetReachability != NetworkReachability.NotReachable) {
                checkToShowLoading(url);
                WWWForm form = new WWWForm();
                // The whole dictionary is serialised here, before returning, so callers may clear
                // and reuse it right after this call.
                form.AddField("crypt", Crypt.Crypt.Encrypt(Newtonsoft.Json.JsonConvert.SerializeObject(data), encryptionSecret));
                currentState = NetworkState.Waiting;
                WWW www = new WWW(url, form);
                CoroutineUtil.Instance.StartCoroutine(Request(www, onComplete));
                return www;
            }
            return null;
        }

        private void checkToShowLoading(string url) {
            // Takes the last two path segments so they can be compared with the endpoint
            // constants. For a URL ending in /api/player/reset, slashIndex points before "reset"
            // and lastSlashIndex before "player", giving "player/reset". A trailing slash or query
            // string would not match any case.
            int slashIndex = url.LastIndexOf("/");
            int lastSlashIndex = url.LastIndexOf("/", slashIndex - 1);
            string request = url.Substring(lastSlashIndex + 1);
            switch(request) {
                case PlayerRequests.URL_RESET:
                case PlayerRequests.URL_COLLECT:
                    loadingScreen.StartLoading();
                    break;
            }
        }

        protected override void handleResponse(WWW www, Action<JObject> onComplete)
        {
            // Runs for every reply, including ones for endpoints that never started the overlay.
            loadingScreen.StopLoading(true);
            if(string.IsNullOrEmpty(www.error)) {
                ServerCryptResponse response = JsonUtility.FromJson<ServerCryptResponse>(www.text);
                JObject responseObject;
                if(response.success) {
                    string text = Crypt.Crypt.Decrypt(response.crypt, encryptionSecret);
                    responseObject = JObject.Parse(text);
                } else {
                    // A failed reply is still parsed, so getLatestVersion, offer, maintenance and
                    // similar fields below are honoured. The callback is skipped because
                    // response.success is false.
                    responseObject = JObject.Parse(www.text);
                    Debug.LogError("Error: " + response.error);
                }
                // An update demand stops all processing, including the pref writes and the
                // callback.
                if(responseObject["getLatestVersion"] != null)
                {
                    if(!updateGameIndication)
                    {
                        PopUpHandler popUpHandler = PopUpManager.Instance.ShowPopUp(null, "Update to continue!", "Wild West Saga has been updated! Please download the latest version of the game to continue!");
                        PopUpManager.Instance.HideNoButton();
                        PopUpManager.Instance.HideYesButton();
                        popUpHandler.DisableClickOnFade();
                        popUpHandler.DisableKeyboardInput();
                        if(UpdateGameEvent != null)
                            UpdateGameEvent();
                        updateGameIndication = true;
                    }
                    return;
                }
                // Any parsed reply without an offer clears the Discount flag. The start and end
                // dates are stored as DateTime ticks.
                if(responseObject["offer"] != null) {
                    ObscuredPrefs.SetBool("Discount", true);
                    ObscuredPrefs.SetLong("DiscountTime", Convert.ToDateTime(responseObject["offer"]["start"]).Ticks);
                    ObscuredPrefs.SetLong("DiscountTimeEnd", Convert.ToDateTime(responseObject["offer"]["end"]).Ticks);
                } else {
                    ObscuredPrefs.SetBool("Discount", false);
                }
                if(responseObject["dailyCards"] != null) {
                    // Stored as the token's JSON text, whatever its type.
                    ObscuredPrefs.SetString("dailyCards", responseObject["dailyCards"].ToString());
                }
                if(responseObject["cardsCosts"] != null) {
                    // ToObject<string> expects cardsCosts to be a JSON string value, unlike
                    // dailyCards above.
                    ObscuredPrefs.SetString("cardsCosts", responseObject["cardsCosts"].ToObject<string>());
                }
                if(responseObject["uid"] != null) {
                    ObscuredPrefs.SetString("uid", responseObject["uid"].ToString());
                }
                if(responseObject["username"] != null) {
                    ObscuredPrefs.SetString("username", responseObject["username"].ToString());
                    // The username is also written into the save data and saved straight away.
                    GameManager.Instance.progressData.username = responseObject["username"].ToString();
                    GameDataHandler.Instance.SaveState();
                }
                if(responseObject["parent"] != null) {
                    ObscuredPrefs.SetString("parent_uid", responseObject["parent"].ToString());
                } else {
                    // A reply with no parent removes any stored parent_uid, so each reply without
                    // one resets it.
                    ObscuredPrefs.DeleteKey("parent_uid");
                }
                if(responseObject["childCount"] != null) {
                    int count = responseObject["childCount"].ToObject<int>();
                    // Sets absolute progress from the server count rather than incrementing it.
                    Achievements.AchievementsManager.Instance.GetAchievement(Achievements.AchievementIds.Great_Family).SetProgress(count);
                }
                // The callback runs only on success, and after the pref writes, so it already sees
                // the updated values.
                if(onComplete != null && response.success) {
                    onComplete(responseObject);
                }
                if(responseObject["promptSync"] != null && PromptSyncResponseEvent != null) {
                    PromptSyncResponseEvent(responseObject);
                }
                if(responseObject["maintenance"] != null) {
                    PopUpManager.Instance.ShowMaintenancePopUp();
                }
            } else {
                // On a transport error the message is logged and the callback is not invoked.
                Debug.LogError(www.error);
            }
        }
    }
}
