/*
 * Keeps a toggle button's image in step with the shared style. It subscribes to StyleController on
 * Start and shows sprite 0 for Female and sprite 1 for any other style. On click it asks the
 * controller to invert the style rather than changing the sprite itself, and the sprite updates
 * through the event.
 */
using Belritia.AudioManagement;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Analytics;

namespace WildWestSaga.Profile
{
    public class StyleButtonHandler : MonoBehaviour
    {
        #region Variables

        [Tooltip("Female and male button sprites")]
        [SerializeField] private Sprite[] styleBtnSprites;
        [SerializeField] private Image styleBtnImg;
        #endregion Variables

        #region UnityMethods

        private void Start() {
            StyleController.Instance.ChangedStyleEvent += onChangedStyle;
            updateStyleImageSprite(StyleController.Instance.Style);
        }

        /// <summary>
        /// StyleController outlives this object, so unsubscribing here stops it from calling a
        /// destroyed handler.
        /// </summary>
        private void OnDestroy() {
            StyleController.Instance.ChangedStyleEvent -= onChangedStyle;
        }

        #endregion UnityMethods

        private void onChangedStyle(Styles newStyle) {
            updateStyleImageSprite(newStyle);
        }

        #region PublicMethods

        public void ChangeStyleState()
        {
            StyleController.Instance.InvertStyle();
        }

        private void updateStyleImageSprite(Styles newStyle) {
            if ( newStyle == Styles.Female) {
                styleBtnImg.sprite = styleBtnSprites[0];
            } else {
                styleBtnImg.sprite = styleBtnSprites[1];
            }
        }
        #endregion PublicMethods

    }
}
