/*
 * Sends player account and save requests. Each method resets the shared field dictionary with
 * initData, adds its own fields, and posts to one endpoint resolved through MURL. Replies reach
 * the callback only through the adapter's handling, so failed or offline requests give no
 * callback.
 */
using Belritia.Network;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;
using System;
using Belritia.Social;
using Newtonsoft.Json.Linq;

namespace WildWestSaga.Network { 
    public class PlayerRequests : RequestsData {

        /// <summary>
        /// These paths must equal the last two URL segments, because checkToShowLoading switches on
        /// URL_RESET and URL_COLLECT to show the loading overlay.
        /// </summary>
        public const string URL_LOGIN = "player/login";
        public const string URL_COLLECT = "player/collect-daily-login";
        public const string URL_RESET = "player/reset";
        public const string URL_SAVE = "player/save";
        public const string URL_LOAD = "player/load";
        public const string URL_CHECK = "player/check";
        public const string URL_SET_PARENT = "player/parent";
        public const string URL_CHECK_SAVE = "player/check-user-save";
        public const string URL_CLAIM_VOUCHER = "player/claim-voucher";
        public const string URL_EDIT_USERNAME = "player/edit-username";

        public PlayerRequests(NetworkManager networkManager) : base(networkManager) {

        }

        /// <summary>
        /// Sends the exported save so the server can compare it with its stored copy.
        /// </summary>
        public void CheckUserProgress(Action<JObject> callback, string exportedData) {
            initData();
            data.Add("save", exportedData);
            networkManager.PostRequest(networkManager.MURL(URL_CHECK_SAVE), data, callback);
        }

        public void Check(Action<JObject> callback) {
            initData();
            networkManager.PostRequest(networkManager.MURL(URL_CHECK), data, callback);
        }

        public void Login(Action<JObject> callback) {
            initData();
            networkManager.PostRequest(networkManager.MURL(URL_LOGIN), data, callback);
        }

        public void Collect(Action<JObject> callback) {
            initData();
            networkManager.PostRequest(networkManager.MURL(URL_COLLECT), data, callback);
        }

        /// <summary>
        /// The city index is sent one-based: city 0 becomes "1".
        /// </summary>
        public void Reset(Action<JObject> callback, string exportedData, int city) {
            initData();
            data.Add("save", exportedData);
            data.Add("city", (city + 1).ToString());
            networkManager.PostRequest(networkManager.MURL(URL_RESET), data, callback);
        }

        public void SetParent(Action<JObject> callback, string parentUid) {
            initData();
            data.Add("parentUid", parentUid);
            networkManager.PostRequest(networkManager.MURL(URL_SET_PARENT), data, callback);
        }

        public void Save(Action<JObject> callback, string exportedData, bool force) {
            initData();
            data.Add("save", exportedData);
            // The force key is sent only when true. A normal save carries no force field at all.
            if(force) {
                data.Add("force", "1");
            }
            networkManager.PostRequest(networkManager.MURL(URL_SAVE), data, callback);
        }

        public void Load(Action<JObject> callback) {
            initData();
            networkManager.PostRequest(networkManager.MURL(URL_LOAD), data, callback);
        }

        public void ClaimVoucher(Action<JObject> callback, string voucherCode) {
            initData();
            data.Add("voucherCode", voucherCode);
            networkManager.PostRequest(networkManager.MURL(URL_CLAIM_VOUCHER), data, callback);
        }

        public void EditUsername(Action<JObject> callback, string username) {
            initData();
            data.Add("username", username);
            networkManager.PostRequest(networkManager.MURL(URL_EDIT_USERNAME), data, callback);
        }
    }
}
