/*
 * Sends store and purchase requests. Each method starts from initData's identity fields, adds its
 * purchase or account fields, and posts to its own endpoint. Replies come back through the
 * adapter's decryption and reply handling.
 */
using Belritia.Network;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;
using System;
using Belritia.Social;
using Newtonsoft.Json.Linq;

namespace WildWestSaga.Network {
    public class StoreRequests : RequestsData {

        public const string INVENTORY = "store/inventory";
        public const string ITEMLIST = "store/item-list";
        /// <summary>
        /// Lives under the player path although it belongs to the store group. checkToShowLoading
        /// does not match it, so it shows no loading overlay.
        /// </summary>
        public const string URL_ORDER = "player/order";
        public const string REQUEST_ORDER = "store/request-order";
        public const string FINALIZE_ORDER = "store/finalize-order";

        public StoreRequests(NetworkManager networkManager) : base(networkManager) {

        }

        /// <summary>
        /// Sends both credentials as plain fields. They are still encrypted with the rest of the
        /// dictionary by PostRequest.
        /// </summary>
        public void KongItems(string kongUserId, string kongUserAuth, Action<JObject> callback) {
            initData();
            data.Add("kongUserId", kongUserId);
            data.Add("kongUserAuth", kongUserAuth);
            networkManager.PostRequest(networkManager.MURL(INVENTORY), data, callback);
        }

        public void ServerItems(Action<JObject> callback) {
            initData();
            networkManager.PostRequest(networkManager.MURL(ITEMLIST), data, callback);
        }

        public void RegisterPlayerPurchase(Action<JObject> callback, string productId, string transactionId) {
            initData();
            data.Add("productId", productId);
            data.Add("transactionId", transactionId);
            networkManager.PostRequest(networkManager.MURL(URL_ORDER), data, callback);
        }

        public void RequestPlayerPurchase(Action<JObject> callback, string productId) {
            initData();
            data.Add("productId", productId);
            networkManager.PostRequest(networkManager.MURL(REQUEST_ORDER), data, callback);
        }

        /// <summary>
        /// success is passed through as the given string, with no conversion.
        /// </summary>
        public void RequestPlayerPurchaseFinalize(Action<JObject> callback, string orderId, string success) {
            initData();
            data.Add("orderId", orderId);
            data.Add("success", success);
            networkManager.PostRequest(networkManager.MURL(FINALIZE_ORDER), data, callback);
        }

    }
}
