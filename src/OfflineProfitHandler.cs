/*
 * Runs the offline-earnings window and its optional ad that doubles the reward. A PlayerPrefs
 * counter marks the first launch. When the key is absent, Start shows the first-time newspaper
 * with the earnings parts hidden and sets it to 1; hiding the window moves 1 to 2 and restores the
 * normal layout. Update polls ad availability each frame to toggle the watch button. ShowAd
 * subscribes to the ad events before showing the interstitial. A completed ad raises DoubleProfits
 * with the stored profit and displays double that amount.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.AdsFramework;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga {
    public class OfflineProfitHandler : MonoBehaviour {

        #region Events

        public delegate void Action();
        public delegate void ActionProfits(InfiniteNumber newProfits);

        #endregion

        public WindowHandlerBase Window {
            get { return window; }
        }

        [SerializeField]
        private WindowHandlerBase window;
        [SerializeField]
        private Text earnedText;
        [SerializeField]
        private GameObject lootBagsGo;

        [SerializeField]
        private GameObject watchAdBtn;
        [SerializeField]
        private Animator infoPanelAnim;

        [Tooltip("Image to show the newspaper")]
        [SerializeField]
        private Image background;

        [Tooltip("")]
        [SerializeField]
        private Sprite defaultSprite;

        [Tooltip("Shown only the first time the player starts the game.")]
        [SerializeField]
        private Sprite firstSprite;

        private InfiniteNumber profit;

        /// <summary>
        /// Reset to false by each Show, so the ad can be watched once per showing of the window.
        /// </summary>
        private bool watchedAd = false;
        /// <summary>
        /// True only when the ad service can serve an ad and the device has network access.
        /// </summary>
        private bool isConnected = false;

        /// <summary>
        /// Receives the undoubled profit; the displayed doubled figure is produced separately in
        /// onAdWatch.
        /// </summary>
        public ActionProfits DoubleProfits;


        public const string PREFS_KEY_FIRST_TIMER = "firstTimer";

        private void Awake() {
            window.HideWindowEvent += onHideWindow;
        }

        private void Start() {
            infoPanelAnim.SetBool("watchedAd", watchedAd);
            // HasKey is false only before the first launch has been recorded.
            if(!PlayerPrefs.HasKey(PREFS_KEY_FIRST_TIMER)) {
                background.sprite = firstSprite;
                infoPanelAnim.gameObject.SetActive(false);
                earnedText.gameObject.SetActive(false);
                lootBagsGo.SetActive(false);
                PlayerPrefs.SetInt(PREFS_KEY_FIRST_TIMER, 1);
            }
            checkAdAvailability();
            // Animator parameters are set only while the info panel is active; it stays hidden on
            // the first launch.
            if(infoPanelAnim.gameObject.activeSelf) {
                infoPanelAnim.SetBool("isConnected", isConnected);
            }
        }
        private void updateFirstTimer() {
            // GetInt returns 0 for a missing key, so only the value 1 set on the first launch
            // triggers this once.
            if(PlayerPrefs.GetInt(PREFS_KEY_FIRST_TIMER) == 1) {
                background.sprite = defaultSprite;
                infoPanelAnim.gameObject.SetActive(true);
                earnedText.gameObject.SetActive(true);
                lootBagsGo.SetActive(true);
                PlayerPrefs.SetInt(PREFS_KEY_FIRST_TIMER, 2);
            }
        }

        private void Update() {
            checkAdAvailability();
            if(infoPanelAnim.gameObject.activeSelf) {
                infoPanelAnim.SetBool("isConnected", isConnected);
            }
            updateWatchButton();
        }

        private void updateWatchButton()
        {	/*If not connected to network or AdWacthed,*/
            // The button is shown only when an ad is available and online and it has not yet been
            // watched in this showing.
            watchAdBtn.SetActive(isConnected && !watchedAd);
        }

        private void checkAdAvailability() {
            isConnected = AdsFrameworkManagerAdapter.Instance.CanWatchAd() && Application.internetReachability != NetworkReachability.NotReachable;
        }

        public void UpdateInfo(System.TimeSpan duration, InfiniteNumber newProfits) {
            profit = newProfits;
            showProfits(profit);
            updateWatchButton();
        }
        #region Handling Profits

        private void showProfits(InfiniteNumber profitsToShow) {
            earnedText.text = "$" + profitsToShow.ToStringMinimal(string.Empty) + "!!!";
        }
		#endregion
        #region Visibility Handling

        public void Show() {
            window.Show();
            watchedAd = false;
            infoPanelAnim.SetBool("watchedAd", watchedAd);
            // Invoke finds the method by its name string, so renaming playIdle would silently stop
            // the idle loop.
            Invoke("playIdle", Random.Range(3f, 5f));
        }

        void playIdle() {
            if(infoPanelAnim.gameObject.activeSelf) {
                infoPanelAnim.SetTrigger("playIdle");
            }
            // Reschedules itself every 3 to 5 seconds until onHideWindow cancels it.
            Invoke("playIdle", Random.Range(3f, 5f));
        }
        
        private void onHideWindow() {
            updateFirstTimer();
            CancelInvoke("playIdle");
        }

        public void ShowAd() {
            addAdListeners();
            AdsFrameworkManagerAdapter.Instance.ShowInterstitial();
        }

        private void addAdListeners() {
            // Removing first keeps repeated ShowAd calls from stacking duplicate handlers.
            removeAdListeners();
            AdsFrameworkManagerAdapter.Instance.AdWatchedEvent += onAdWatch;
            AdsFrameworkManagerAdapter.Instance.AdWatchErrorEvent += onAdWatchError;
        }

        private void removeAdListeners() {
            AdsFrameworkManagerAdapter.Instance.AdWatchedEvent -= onAdWatch;
            AdsFrameworkManagerAdapter.Instance.AdWatchErrorEvent -= onAdWatchError;
        }

        private void onAdWatchError() {
            removeAdListeners();
        }

        private void onAdWatch() {
            removeAdListeners();
            watchedAd = true;
            // Counts each completed ad toward the Advertising deed.
            Achievements.AchievementsManager.Instance.GetAchievement(Achievements.AchievementIds.Advertising).IncrementByOne();
            if(infoPanelAnim.gameObject.activeSelf) {
                infoPanelAnim.SetBool("watchedAd", watchedAd);
            }
            if(DoubleProfits != null) {
                DoubleProfits(profit);
            }
            // Only the label is doubled here. For a profit of 150, DoubleProfits receives 150 and
            // the text shows 300.
            showProfits(new InfiniteNumber(profit.Amount * 2));

        }
        #endregion
    }
}
