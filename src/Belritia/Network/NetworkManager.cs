using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Belritia.Network
{
    /// <summary>
    /// Base of the game server's clients: a subclass posts to the server URL joined with a path
    /// and runs Request, which hands the finished WWW to handleResponse.
    /// </summary>
    public abstract class NetworkManager
    {
        protected string serverUrl;

        protected NetworkState currentState = NetworkState.Idle;

        public NetworkManager(string newServerUrl) {
            serverUrl = newServerUrl;
        }

        /// <summary>
        /// Joins the server URL, which ends in "/", with a relative path such as "player/reset".
        /// </summary>
        public string MURL(string relativePath) {
            return serverUrl + relativePath;
        }

        public abstract WWW PostRequest(string url, Dictionary<string, string> data, System.Action<JObject> onComplete);

        protected IEnumerator Request(WWW www, System.Action<JObject> onComplete)
        {
            yield return www;
            currentState = string.IsNullOrEmpty(www.error) ? NetworkState.Done : NetworkState.Error;
            handleResponse(www, onComplete);
        }

        /// <summary>
        /// Subclasses read the finished request here.
        /// </summary>
        protected virtual void handleResponse(WWW www, System.Action<JObject> onComplete)
        {
        }
    }
}
