/*
 * Slides a notification banner into view when an achievement reaches a new stage, then slides it
 * back out. Show fills the text and icon, cancels any running tween so a new notice restarts
 * cleanly, and moves the banner to y = 0 over TWEEN_DURATION. When that move ends, Hide moves it
 * up again after a CLOSE_DELAY pause.
 */
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.HeroicDeeds;
using Achievements;

namespace WildWestSaga {
    public class NotificationHandler : MonoBehaviour {

        #region Fields

        [SerializeField]
        private Text descriptionTxt;
        [Tooltip("Icon of the heroic deed.")]
        [SerializeField]
        private Image iconImg;
        [SerializeField]
        private HeroicDeedsIcons achievementIcons;
        private RectTransform rectT;
        private const float TWEEN_DURATION = 0.5f;
        private const float CLOSE_DELAY = 2.5f;


        #endregion

        public NotificationHandler Instance {
            get;
            private set;
        }

        void Awake() {
            Instance = this;
            initialise();
        }

        private void initialise() {
            rectT = GetComponent<RectTransform>();
            // Subscribes in Awake, so AchievementsManager.Instance must already exist by then.
            AchievementsManager.Instance.StageChangedEvent += onStageChanged;
        }

        private void onStageChanged(IAchievementData achD) {
            Show("Deed Unlocked! " + achD.GetPastTitle() + " stage " + achD.GetStagesReached(), achD.GetId());
        }

        public void Show(string newDescription, AchievementIds id) {
            descriptionTxt.text = newDescription;
            // Indexes the icon array by the enum's integer value, so DeedsIcons must follow
            // AchievementIds order.
            iconImg.sprite = achievementIcons.DeedsIcons[(int)id];
            // Stops any tween still running on this banner, including a pending delayed hide,
            // before a new one starts.
            LeanTween.cancel(gameObject);

            LeanTween.move(rectT, new Vector3(rectT.anchoredPosition3D.x, 0, rectT.anchoredPosition3D.z), TWEEN_DURATION)
                .setEaseInOutBack()
                .setOnComplete(tweenCompleted);
            
        }

        private void tweenCompleted() {
            Hide();
        }

        public void Hide() {
            // CLOSE_DELAY also scales the off-screen height here. For a 100-unit-tall banner, it
            // rises to y = 250 after a 2.5 s wait.
            LeanTween.move(rectT, new Vector3(rectT.anchoredPosition3D.x, rectT.rect.height * CLOSE_DELAY, rectT.anchoredPosition3D.z), TWEEN_DURATION)
                .setEaseInOutBack()
                .setDelay(CLOSE_DELAY);
        }
    }
}
