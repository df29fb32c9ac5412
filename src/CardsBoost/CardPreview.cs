using UnityEngine;

namespace WildWestSaga.CardsBoost
{
    /// <summary>
    /// A card's picture. The card previews load their images with one image downloader.
    /// </summary>
    public class CardPreview : MonoBehaviour
    {
        private static Belritia.ImageDownloader.ImageDownloader imageDownloader;

        public static void Initialise(Belritia.ImageDownloader.ImageDownloader downloader)
        {
            imageDownloader = downloader;
        }
    }
}
