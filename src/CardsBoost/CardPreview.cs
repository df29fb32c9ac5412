using UnityEngine;

namespace WildWestSaga.CardsBoost
{
    /// <summary>
    /// A card's picture. No picture is drawn here, so the image downloader is not kept.
    /// </summary>
    public class CardPreview : MonoBehaviour
    {
        public static void Initialise(Belritia.ImageDownloader.ImageDownloader downloader)
        {
        }
    }
}
