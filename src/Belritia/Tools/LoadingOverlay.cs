using UnityEngine;

namespace Belritia.Tools
{
    /// <summary>
    /// Overlay shown while waiting for an answer: active while loading. Stopping when not loading
    /// changes nothing.
    /// </summary>
    public class LoadingOverlay : MonoBehaviour
    {
        public void StartLoading()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// There is no fade-out here, so stopping is always immediate.
        /// </summary>
        public void StopLoading(bool immediate)
        {
            gameObject.SetActive(false);
        }
    }
}
