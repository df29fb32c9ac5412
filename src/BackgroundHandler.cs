/*
 * Shows the background of an era in this object's Image, loaded by name from the main asset
 * bundle. If the bundle is not loaded yet, ChangeEra subscribes to its loaded event, and the
 * handler unsubscribes and loads the sprite when it fires.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga
{
    public class BackgroundHandler : MonoBehaviour
    {
        private int eraIndex;

        public void ChangeEra(int newEra)
        {
            // Skips only when eraIndex is 0 or less and equal to newEra, as with a repeated
            // ChangeEra(0); repeating a positive era loads the sprite again.
            if (eraIndex <= 0 && eraIndex == newEra) return;
            else
            {
                eraIndex = newEra;

                if(GameManager.AssetBundleMapHandler.Loaded)
                {
                    loadBackground();
                }
                else
                {
                    //Make sure to avoid subscription duplications.
                    GameManager.AssetBundleMapHandler.LoadedEvent -= onLoadedBackgrounds;
                    GameManager.AssetBundleMapHandler.LoadedEvent += onLoadedBackgrounds;
                }
            }
        }

        private void onLoadedBackgrounds()
        {
            //Remove event subscription to avoid leftovers after event strike.
            GameManager.AssetBundleMapHandler.LoadedEvent -= onLoadedBackgrounds;
            loadBackground();
        }

        /// <summary>
        /// The name is bg_ plus the era padded to three digits: era 7 gives bg_007, era 42 gives
        /// bg_042 and era 123 gives bg_123.
        /// </summary>
        private void loadBackground()
        {
            var sbAux = new StringBuilder(string.Empty);
            sbAux.Append("bg_");

            //Load sprite.
            if (eraIndex < 10)
            {
                sbAux.Append("00");
                sbAux.Append(eraIndex);
            }
            else if (eraIndex < 100)
            {
                sbAux.Append("0");
                sbAux.Append(eraIndex);
            }
            else
            {
                sbAux.Append(eraIndex);
            }

            // Needs an Image component on this object.
            GetComponent<Image>().sprite = GameManager.AssetBundleMapHandler.MainBundle.LoadAsset<Sprite>(sbAux.ToString());
        }
    }
}
