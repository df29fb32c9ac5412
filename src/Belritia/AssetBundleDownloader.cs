using System.Collections;
using UnityEngine;
using Belritia.Utils;

namespace Belritia
{
    /// <summary>
    /// Downloads one asset bundle from the base URL ("…/AssetBundles/") through WWW. Loaded turns
    /// true and LoadedEvent fires when MainBundle is ready.
    /// </summary>
    public class AssetBundleDownloader
    {
        public delegate void Action();
        public event Action LoadedEvent;

        private string baseUrl;

        public AssetBundleDownloader(string newBaseUrl) {
            baseUrl = newBaseUrl;
        }

        public bool Loaded { get; private set; }

        public AssetBundle MainBundle { get; private set; }

        public void LoadAsset(string bundleName, uint version) {
            // Cleared first, so code polling Loaded sees false until this request's bundle is in.
            Loaded = false;
            CoroutineUtil.Instance.StartCoroutine(download(bundleName, version));
        }

        private IEnumerator download(string bundleName, uint version) {
            // The version is the cache key: a bundle already cached at that version loads without
            // a download.
            WWW www = WWW.LoadFromCacheOrDownload(baseUrl + bundleName, (int)version);
            yield return www;
            if(!string.IsNullOrEmpty(www.error)) {
                Debug.LogError("Asset bundle " + bundleName + ": " + www.error);
                // On error Loaded stays false and LoadedEvent is not raised.
                yield break;
            }
            MainBundle = www.assetBundle;
            Loaded = true;
            if(LoadedEvent != null) {
                LoadedEvent();
            }
        }
    }
}
