using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using Belritia.Utils;

namespace Belritia.Network
{
    /// <summary>
    /// Plain HTTP client for the game server: posts form fields to the server URL joined with a
    /// path and hands the finished WWW to handleResponse.
    /// </summary>
    public class NetworkManager
    {
        protected string serverUrl;

        protected NetworkState currentState = NetworkState.Idle;

        public NetworkManager(string newServerUrl) {
            serverUrl = newServerUrl;
        }

        /// <summary>
        /// Joins the server URL with a relative path such as "player/reset".
        /// </summary>
        public string MURL(string relativePath) {
            return serverUrl.TrimEnd('/') + "/" + relativePath;
        }

        public virtual WWW PostRequest(string url, Dictionary<string, string> data, System.Action<JObject> onComplete)
        {
            WWWForm form = new WWWForm();
            foreach(KeyValuePair<string, string> field in data) {
                form.AddField(field.Key, field.Value);
            }
            currentState = NetworkState.Waiting;
            WWW www = new WWW(url, form);
            CoroutineUtil.Instance.StartCoroutine(Request(www, onComplete));
            return www;
        }

        protected IEnumerator Request(WWW www, System.Action<JObject> onComplete)
        {
            yield return www;
            currentState = string.IsNullOrEmpty(www.error) ? NetworkState.Done : NetworkState.Error;
            handleResponse(www, onComplete);
        }

        protected virtual void handleResponse(WWW www, System.Action<JObject> onComplete)
        {
            if(string.IsNullOrEmpty(www.error)) {
                if(onComplete != null) {
                    onComplete(JObject.Parse(www.text));
                }
            } else {
                Debug.LogError(www.error);
            }
        }
    }
}
