using UnityEngine;

namespace Belritia.ImageDownloader
{
    /// <summary>
    /// The downloader of images from the assets server. No picture is drawn here, so it
    /// downloads nothing and keeps no address.
    /// </summary>
    public class ImageDownloader : MonoBehaviour
    {
        public void SetUrl(string url)
        {
        }
    }
}
