using UnityEngine;

namespace Belritia.ImageDownloader
{
    /// <summary>
    /// Downloads images from the assets server.
    /// </summary>
    public class ImageDownloader : MonoBehaviour
    {
        private string baseUrl;

        /// <summary>
        /// The base address that image paths are relative to.
        /// </summary>
        public void SetUrl(string url)
        {
            baseUrl = url;
        }
    }
}
