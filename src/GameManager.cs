/*
 * Bootstraps and coordinates an idle business game as a single scene object: it initialises the
 * serialized managers, wires their events, persists one progress snapshot in ObscuredPrefs,
 * credits offline profits using time-bounded bonus pools, and relays server calls for login,
 * resets, cloud sync, vouchers and daily rewards. Control starts in Awake (network, asset bundles,
 * initialise), then Start loads the last autosave and writes a reset snapshot if none exists, and
 * Update autosaves on a fixed interval. All saved state goes through progressData: updateProgress
 * copies live manager state into it, saveState serialises it, and loadState pushes a snapshot back
 * into the managers. Saving is gated by isSaveFileUnlocked, isCheat and lockSaveForError.
 * loadState closes the unlock flag while it restores values and reopens it when it finishes.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Belritia.Network;
using Belritia.SteamSDK;
using CodeStage.AntiCheat.ObscuredTypes;

using WildWestSaga.SaveLoadData;
using Belritia.Cameras;
using System.Collections.Generic;
using WildWestSaga.WindowHandlers;
using Belritia.Tools;
using WildWestSaga.Profile;
using System.Runtime.CompilerServices;

namespace WildWestSaga {
    public class GameManager : MonoBehaviour {
        /// <summary>
        /// Scanned once in initialise, which records the array position of each concrete manager
        /// type in the index fields below. Every manager type the class later casts to must be
        /// present, because a missing type leaves its index at zero and the cast then targets
        /// whatever sits in slot zero.
        /// </summary>
        [SerializeField]
        private ScriptManagers.ManagerBase[] managers;

        /// <summary>
        /// Shared with every manager through ManagerBase.SetMoneyHandler in initialise. It holds
        /// cash, city and area profits and lifetime earnings, which updateProgress copies into the
        /// snapshot and loadState restores.
        /// </summary>
        [SerializeField]
        private MoneyHandler moneyHandler;

        /// <summary>
        /// Shown when an outlaw with the EZ_Upgrader role is bought. It is hidden again only by a
        /// reset that does not use gold.
        /// </summary>
        [SerializeField]
        private EZUpgradeHandler ezUpgraderHandler;

        /// <summary>
        /// Shows the away time and the offline profit. Its DoubleProfits event makes
        /// onOfflineProfitsDoubled add the reported profit as cash a second time.
        /// </summary>
        [SerializeField]
        private OfflineProfitHandler offlineProfitHandler;

        /// <summary>
        /// Its Data.AdExpirationTs is the source of the "dancer" bonus pools in
        /// updateScheduleProfits and calculateOfflineBonuses. Its AdBonus is the current multiplier
        /// recorded in the active bonus dictionaries.
        /// </summary>
        [SerializeField]
        private Ads.AdsPanelHandler adsHandler;

        /// <summary>
        /// Source of the "piano" bonus pool. Every pool built from it uses a fixed multiplier of 2,
        /// while the active dictionaries record BoosterMultiplier.
        /// </summary>
        [Tooltip("Reference to piano profit booster.")]
        [SerializeField]
        private ProfitBoosterHandler profitBooster;

        /// <summary>
        /// Its BonusType decides what onBonusChanged grants. ActiveBonusEndTs and
        /// BoostBonusMultiplier feed the "sack" bonus pool.
        /// </summary>
        [SerializeField]
        private SackBonus.SackBonusHandler sackBonusHandler;

        /// <summary>
        /// Receives the store requests in initialise and the set of owned booster tags from
        /// calculateBoughtBoosters. Its BuyBoosterEvent and CheckProgressEvent are routed to
        /// onBuyBooster and onCheckProgress.
        /// </summary>
        [SerializeField]
        public IAP.IAPManager iapManager;

        /// <summary>
        /// Daily reward window. showDailyReward subscribes to its collect and close events, and
        /// requestCollect and onDailyRewardClosed remove those subscriptions again.
        /// </summary>
        [SerializeField]
        public DailyCheckIn.DailyRewardsWindowHandler dailyRewardsWindowHandler;

        /// <summary>
        /// Restored from the snapshot's step and offer-end timestamp in loadState, or set up with
        /// zeros in initialiseGameState.
        /// </summary>
        [SerializeField]
        private StarterPack.StarterPackManager starterPackMan;

        /// <summary>
        /// Raises the voucher and username events handled here and supplies the music and effects
        /// volumes that updateProgress saves.
        /// </summary>
        [Tooltip("Settings to listen to the voucher event.")]
        [SerializeField]
        public Profile.SettingsController settingsCon;

        /// <summary>
        /// Initialised with the score requests at the end of every LoadFile call. It is asked to
        /// show a new score after card changes and resets.
        /// </summary>
        [Tooltip("Handler for score.")]
        [SerializeField]
        private ScoreHandler scoreHandler;

        /// <summary>
        /// Receives the score request group in initialise. onUsernameEdited resets its ranks only
        /// when it already holds a username.
        /// </summary>
        [Tooltip("Reference to the ranks manager.")]
        [SerializeField]
        public Ranks.RanksManager ranksMan;

        /// <summary>
        /// Passed into the network adapter built in Awake, so it must be assigned before Awake
        /// runs.
        /// </summary>
        [Tooltip("Reference to the loading overlay when waiting a response from server.")]
        [SerializeField]
        private LoadingOverlay loadingOverlayNetwork;

        /// <summary>
        /// Passed to the ads framework in initialise.
        /// </summary>
        [Tooltip("Reference to the loading overlay when waiting a response from server.")]
        [SerializeField]
        private LoadingOverlay loadingOverlayAds;

        /// <summary>
        /// Assigned in Start from the managers array. Several methods declare a local of the same
        /// name that hides this field, so within those methods the name refers to the local.
        /// </summary>
        internal Businesses.BusinessesManager colMan;

        /// <summary>
        /// Restores saved volumes in loadState and is notified when the cloud save is kept or
        /// pop-ups close.
        /// </summary>
        [SerializeField]
        private GameManagerSoundHandler soundHandler;

        /// <summary>
        /// Its Set is saved as an int in updateProgress and cast back to LevelUpSet in loadState.
        /// </summary>
        [SerializeField]
        private Businesses.LevelUpSetsHandler levelUpSets;

        /// <summary>
        /// changeArea passes the new area index to ChangeEra, so the background follows area
        /// changes on load and on reset.
        /// </summary>
        [Tooltip("Handles the change of background images for each area.")]
        [SerializeField]
        private BackgroundHandler backgroundHandler;

        /// <summary>
        /// Its base URL is set in initialise before it is handed to CardPreview.Initialise.
        /// </summary>
        [SerializeField]
        private Belritia.ImageDownloader.ImageDownloader imageDownloader;

        /// <summary>
        /// Compares local progress with a cloud snapshot held in tempProgressData. Its keep-cloud
        /// and keep-local events are subscribed in initialise.
        /// </summary>
        [Tooltip("Reference the sync panel window.")]
        [SerializeField]
        private SyncPanel.SyncPanelManager syncPanel;

        /// <summary>
        /// Used only after a cash upgrade, and only while saving is unlocked.
        /// </summary>
        [Tooltip("Reference to the analytics to send data.")]
        [SerializeField]
        private Analytics.AnalyticsController analytics;

        /// <summary>
        /// Receives the shop manager in initialise. Its card booster counters are pushed from
        /// progressData whenever they change or load.
        /// </summary>
        [Tooltip("Reference to cards boost window to assign a shop manager for gold.")]
        [SerializeField]
        private CardsBoost.CardsBoostWindowManager cardsBoostWindow;

        /// <summary>
        /// Mirrors progressData.CardsClaimedTimestamp, which is set on claim and restored on load.
        /// </summary>
        [Tooltip("Reference to cards boost button to open the cards to claim.")]
        [SerializeField]
        private CardsBoost.CardBoostButtonHandler cardsBoostBtnHandler;

        /// <summary>
        /// Shows lists of card ids. Packs, debug grants, daily card rewards and reset cards all end
        /// here.
        /// </summary>
        [Tooltip("Window to show cards given to the player.")]
        [SerializeField]
        private Cards.EarnedCardsShowcaseManager earnedCardsShowcaseMan;

        /// <summary>
        /// Driven every frame from Update. Its collected flag is kept in step with
        /// progressData.dailyRewardsCollected.
        /// </summary>
        [SerializeField]
        private DailyCheckIn.DailyLogInHandler dailyLogInHandler;

        /// <summary>
        /// Its ad timestamp and shown-ads count are saved and restored with the snapshot. On resume
        /// it is asked to refresh its ads.
        /// </summary>
        [SerializeField]
        private CardsAd.CardsAdButtonHandler cardsAdBtnHandler;

        /// <summary>
        /// Its CardsKept and ActiveChancesIndex are saved, restored through ChangeBonuses, and used
        /// as thresholds in calculateBoughtBoosters.
        /// </summary>
        [SerializeField]
        private CardsAd.CardsAdManager cardAdMan;

        /// <summary>
        /// PlayerPrefs key for the asset bundle version. It is written from the cardsThumbVersion
        /// field of login and reset responses and read by LoadCards and LoadMaps. When the key was
        /// never written, PlayerPrefs.GetInt returns 0.
        /// </summary>
        public const string ASSET_BUNDLE_VERSION_PREF = "ASSET_BUNDLE_VERSION";

        /// <summary>
        /// Static so that one downloader persists across scene reloads. LoadCards creates it lazily
        /// on first use.
        /// </summary>
        public static Belritia.AssetBundleDownloader AssetBundleCardHandler;

        /// <summary>
        /// Created lazily by LoadMaps on the same asset bundle root as the card downloader.
        /// </summary>
        public static Belritia.AssetBundleDownloader AssetBundleMapHandler;

        /// <summary>
        /// Indexed by the integer value of the Cards.CardShopPack enum. The Numbers of each entry
        /// are passed as rarity probabilities when five cards are drawn for a pack.
        /// </summary>
        [Tooltip("Chances for each card rarity to be picked from a card bundle.")]
        [SerializeField]
        private IntegerList[] cardsPackChances;

        /// <summary>
        /// Holds the cards from the last reset claim, so onResetGoldPopUpHidden can show them after
        /// the child-gold pop-up closes.
        /// </summary>
        private List<int> cardIds;

        /// <summary>
        /// Activated only while the reset movie plays.
        /// </summary>
        [SerializeField]
        private GameObject movieGo;

        [SerializeField]
        private UnityEngine.Video.VideoPlayer videoPlayer;

        /// <summary>
        /// Shown over the screen during the reset movie. When its window is hidden, the movie stops
        /// through onHiddenWindow.
        /// </summary>
        [SerializeField]
        private GameObjectWindowHandler movieRaycastBlocker;

        [SerializeField]
        private Tutorial.TutorialsManager tutsMan;

        /// <summary>
        /// Set when the child-reset gold pop-up is shown in requestReset. claimResetCards defers
        /// the card showcase while this window is visible.
        /// </summary>
        private WindowHandlerBase resetPopUpWindow;

        /// <summary>
        /// Set by checkCheat. While it is true, updateProgress and saveState do nothing.
        /// revertToLastResetNoButton clears it before reloading, and checkCheat sets it again
        /// afterwards when the clock problem persists.
        /// </summary>
        ObscuredBool isCheat = false;
        /// <summary>
        /// True while the clock warning pop-up is open. onPromptSyncResponse then skips hiding all
        /// windows, so the warning stays on screen.
        /// </summary>
        ObscuredBool showCheatPopUp = false;

        /// <summary>
        /// Limits requestLogIn to one server login per day. It is cleared in Awake and by resetDay.
        /// </summary>
        bool requestedLogInToday = false;

        Network.NetworkRequests netReqs;

        /// <summary>
        /// Static and set only by OnApplicationPause. LateUpdate resumes profit registration once a
        /// resume has cleared it.
        /// </summary>
        static ObscuredBool isPaused = false;

        /// <summary>
        /// collector manager index
        /// </summary>
        int businessesIndex;

        // investor manager index
        int pioneersIndex;

        // upgrades manager index
        int upgradesIndex;

        // shop manager index
        int shopIndex;

        // outlaws manager index
        int outlawsIndex;

        // profile manager index
        int profileIndex;

        // card manager index
        int cardIndex;

        // heroic manager index
        int heroicDeedsIndex;

        /// <summary>
        /// Read-only access to the serialized starter pack manager.
        /// </summary>
        public StarterPack.StarterPackManager StarterPackMan => starterPackMan;

        /// <summary>
        /// The single live snapshot. It is replaced wholesale by LoadFile, by a kept cloud save and
        /// by a server force-load, so other objects should not hold on to an old reference.
        /// </summary>
        public ProgressDataHandler progressData;

        /// <summary>
        /// Cloud snapshot waiting for the player's choice in the sync panel. onKeepCloud adopts it,
        /// and onKeepLocal leaves it unused.
        /// </summary>
        ProgressDataHandler tempProgressData;

        /// <summary>
        /// ObscuredPrefs key of the snapshot written at each reset, after a gold purchase, and at
        /// Start when it is missing. It is always loaded without the clock check.
        /// </summary>
        const string LAST_RESET = "asdfasghj";
        /// <summary>
        /// ObscuredPrefs key of the regular autosave, loaded with the clock check at Start.
        /// </summary>
        const string LAST_SAVE = "dfjaldfj";
        const string FILE_EXTENSION = ".json";

        /// <summary>
        /// False while a snapshot is being loaded and while the app is paused. loadState,
        /// LateUpdate after a resume, and initialiseGameState set it back to true.
        /// </summary>
        bool isSaveFileUnlocked = false;

        /// <summary>
        /// Set by registerError after a failed load, so a partly restored state is never written.
        /// It is cleared after the next load that completes without an exception.
        /// </summary>
        bool lockSaveForError = false;

        /// <summary>
        /// Number of resets. It is restored from the snapshot, incremented by resetGame, and pushed
        /// to the profile manager and tutorial conditions.
        /// </summary>
        int resetsCount;

        /// <summary>
        /// Free gold granted per child reset reported by the server, so 3 child resets give 60
        /// gold. checkPlatform also grants this amount.
        /// </summary>
        public const int GOLD_PER_FAMILY_RESET = 20;

        /// <summary>
        /// Inside this class the name Action refers to this parameterless delegate rather than
        /// System.Action.
        /// </summary>
        public delegate void Action();

        /// <summary>
        /// Raised by resetGame after the managers are reset and any area change is applied, and
        /// before both snapshots are saved.
        /// </summary>
        public event Action ResetEvent;

        /// <summary>
        /// Raised after a single card purchase and at the end of every loadState.
        /// </summary>
        public event Action UpdatePatentDailyPurchasesEvent;

        /// <summary>
        /// Assigned in Awake, so each new instance replaces the previous one.
        /// </summary>
        public static GameManager Instance { get; private set; }

        /// <summary>
        /// False while the app is paused and true otherwise. It is set by Awake, OnApplicationPause
        /// and LateUpdate.
        /// </summary>
        public static bool RegisterProfits { get; private set; } = false;

        /// <summary>
        /// UTC ticks when profit registration last stopped. On resume it marks the start of the
        /// offline window.
        /// </summary>
        long RegisterProfitsLastTS = 0;

        /// <summary>
        /// Autosave period in seconds. Update converts it to ticks, so 60 seconds becomes
        /// 600,000,000 ticks.
        /// </summary>
        int saveFreqInSec = 60;

        /// <summary>
        /// UTC ticks of the next autosave. initialise sets it 100,000,000 ticks (10 seconds) ahead,
        /// and each autosave moves it one period further.
        /// </summary>
        long nextTsToSave;

        /// <summary>
        /// Root of the server API, handed to the network adapter in Awake.
        /// </summary>
        public static string BASE_URL = "https://game-server.example/wildwest/frontend/web/";
		
		/// <summary>
		/// Root for downloaded images. The asset bundle downloaders append "AssetBundles/" to it.
		/// </summary>
		public static string BASE_ASSETS_URL = "https://game-server.example/WildWestAssets/";
		
        public static int VERSION = 6;

        /// <summary>
        /// Read-only view of the reset counter.
        /// </summary>
        public int ResetsCounts {
            get { return resetsCount; }
        }

        /// <summary>
        /// The order matters. Instance and the network requests must exist before initialise, which
        /// hands request groups to the store, profile, ranks and score objects. Asset bundle
        /// loading starts before the managers are initialised.
        /// </summary>
        private void Awake() {
            Instance = this;
            requestedLogInToday = false;

            // Profits register from startup, with the registration timestamp set to the current
            // time.
            RegisterProfits = true;
            RegisterProfitsLastTS = System.DateTime.UtcNow.Ticks;

            // Notifications are initialised here because pause and quit schedule them later.
            UTNotifications.Manager.Instance.Initialize(false, 0, false);
            netReqs = new Network.NetworkRequests(new Belritia.Network.NetworkManagerAdapter(BASE_URL, loadingOverlayNetwork));
            // The server can ask for a sync, which opens the sync panel, or trigger a save with a
            // cloud upload.
            netReqs.NetMan.PromptSyncResponseEvent += onPromptSyncResponse;
            netReqs.NetMan.UpdateGameEvent += onUpdateGame;

            Achievements.AchievementsManager.Instance.Initialise();

            // Both bundles load with the version stored in PlayerPrefs, which is 0 on a first run.
            LoadMaps();
            LoadCards();

            initialise();
            checkUser();

            // Tags analytics with the local player id.
            GameAnalyticsSDK.GameAnalytics.SetCustomId(PlayerInfo.GetId());
        }

        /// <summary>
        /// Runs after every Awake, so the managers are initialised and their indexes are known. The
        /// pioneers effectiveness is pushed into the businesses before the save is loaded, and
        /// loadState pushes it again from restored data.
        /// </summary>
        void Start() {
            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            colMan = (Businesses.BusinessesManager)managers[businessesIndex];
            colMan.SetPioneersEffectiveness(pionMan.GetPioneersEffectiveness());
            updateUnlockables();

            soundHandler.ShowInitialVolumePopUp();

            // Loads the autosave with the clock check. When no autosave exists, LoadFile falls
            // back to initialiseGameState, which also unlocks saving.
            LoadFile(getFileName(LAST_SAVE));
            // On a first run this creates the reset snapshot from the state just set up, so later
            // reverts have something to load. Nothing is written if a load error has locked
            // saving.
            if (!checkFileExists(getFileName(LAST_RESET))) {
                saveState(getFileName(LAST_RESET));
            }

            // Queries the ads framework once at startup; the result is not used here.
            AdsFramework.AdsFrameworkManagerAdapter.Instance.HasAdReady();

            // update belt ui
            colMan.beltHandler.updateBeltUI(false);
        }       

        // Update is called once per frame
        void Update() {
            // Escape only asks to exit when no window is open, so with a window open the key goes
            // to that window.
            if (!WindowHandlerBase.HasOpenWindows() && Input.GetKeyUp(KeyCode.Escape)) {
                PopUp.PopUpManager.Instance.ChangeYesButtonText("Yes");
                PopUp.PopUpManager.Instance.ShowPopUp(() => { exitApplication(); }, "Confirm Exit", "Are you sure you want to exit?");
            }

            // The daily log-in handler gets its per-frame update from here.
            dailyLogInHandler.Update();

            // Tick-based autosave. For example, if a save happens at tick T, the next one is due
            // at T + 60 × 10,000,000 ticks.
            if (System.DateTime.UtcNow.Ticks >= nextTsToSave) {
                nextTsToSave = System.DateTime.UtcNow.Ticks + saveFreqInSec * System.TimeSpan.TicksPerSecond;
                saveState(getFileName(LAST_SAVE));
            }
        }

        /// <summary>
        /// Reopens profit registration and saving in the first LateUpdate after
        /// OnApplicationPause(false) has cleared isPaused.
        /// </summary>
        void LateUpdate() {
            // if not paused and still not register profits then resume registering profits
            if (!isPaused && !RegisterProfits) {
                RegisterProfits = true;
                isSaveFileUnlocked = true;
                Debug.Log("Resumed app");
            }
        }

        /// <summary>
        /// Final save before the app quits, followed by the comeback notifications.
        /// </summary>
        void OnApplicationQuit() {
            saveState(getFileName(LAST_SAVE));
            // schedule player come back notfication
            schedulePlayerComeBackNotification();
        }

        void OnApplicationFocus(bool hasFocus) {
            Debug.Log("OnApplicationFocus: " + hasFocus);
        }

        /// <summary>
        /// On pause, the save must happen before saving is locked, because saveState is skipped
        /// once isSaveFileUnlocked is false. The timestamp taken afterwards starts the offline
        /// window.
        /// </summary>
        void OnApplicationPause(bool pause) {
            if (pause) {
                // close and save progress
                saveState(getFileName(LAST_SAVE));
                schedulePlayerComeBackNotification();

                isPaused = true;
                RegisterProfits = false;
                isSaveFileUnlocked = false;
                RegisterProfitsLastTS = System.DateTime.UtcNow.Ticks;
            } else {
                // Only acts when a pause was recorded, so a resume without an earlier pause
                // credits nothing.
                if (isPaused) {
                    // first check for a cheat
                    checkCheat(progressData.lastSaveTs);

                    // Clearing the flag lets the next LateUpdate reopen profit registration and
                    // saving.
                    isPaused = false;

                    // calculate and send offline profits
                    profitBooster.UpdateCountdown();
                    // Booster countdowns and the ad bonus are refreshed first, so the active
                    // multipliers read below are current.
                    adsHandler.CalculateAdBonus();

                    // The offline window runs from the pause timestamp to now. Profit for it is
                    // always added. The offline window only opens when more than one minute
                    // passed, so a 30-second absence adds cash silently.
                    TimeSpan timeAway = new System.TimeSpan(System.DateTime.UtcNow.Ticks - RegisterProfitsLastTS);
                    var bonuses = calculateOfflineBonuses(progressData, RegisterProfitsLastTS);
                    var activeBonuses = getActiveBonuses(progressData);
                    showOfflineProfits(RegisterProfitsLastTS, progressData.businessesCollectTimestamps, bonuses, activeBonuses, timeAway.TotalMinutes > 1);
                    // A resume can cross midnight, so the daily reward state is rechecked without
                    // opening the window.
                    checkDailyReward(progressData, false);

                    // Ad availability is refreshed after the resume.
                    cardsAdBtnHandler.CheckToUpdateAds();
                    AdsFramework.AdsFrameworkManagerAdapter.Instance.HasAdReady();
                }
            }
            Debug.Log("OnApplicationPause: " + pause);
        }        

        void exitApplication() {
            Application.Quit();
        }       

        void checkUser() {
        }        

        string getFileName(string simpleFileName) {
            return simpleFileName;
        }               

        /// <summary>
        /// Schedules three comeback notifications at 2, 10 and 30 days with ids 10, 11 and 12. Each
        /// estimates offline profit over its horizon, using bonus pools clipped to that horizon and
        /// the current collect timestamps. When the estimate is not positive, a generic text is
        /// used instead.
        /// </summary>
        void schedulePlayerComeBackNotification() {
            Businesses.BusinessesManager colMan = GetCollectorsManager();
            InfiniteNumber profit = new InfiniteNumber();
            DateTime newTs;
            List<TimestampBonus> bonuses = new List<TimestampBonus>(4);
            Dictionary<string, float> activeBonuses = new Dictionary<string, float>();
            string title = "Wild West Saga";
            string desc = "Your businesses miss you, your horse misses you and ";
            string desc2 = " Wild Dollars are waiting to jump into your pockets! Make a strong comeback like a true legend of the West and collect those profits!";
            string desc3 = "The town-business is going downhill without your financial wisdom. Make a strong comeback like a true legend of the West and make some dineros!";

            // The delay is passed in seconds, so 2 days becomes 172,800.
            TimeSpan tsToCheck = new TimeSpan(2, 0, 0, 0);
            // 2 days
            updateScheduleProfits(tsToCheck, out newTs, ref bonuses, ref activeBonuses);
            profit.SetAmount(colMan.CalculateOfflineProfits(tsToCheck, DateTime.UtcNow.Ticks, colMan.GetCollectTimestamps(), bonuses, activeBonuses));
            if (profit.Amount > 0) {
                // The profit figure is spliced between the two text parts in minimal "n2" form.
                UTNotifications.Manager.Instance.ScheduleNotification((int)tsToCheck.TotalSeconds, title, desc + profit.ToStringMinimal("n2", false) + desc2, 10);
            } else {
                UTNotifications.Manager.Instance.ScheduleNotification((int)tsToCheck.TotalSeconds, title, desc3, 10);
            }


            // 10-day horizon, 864,000 seconds, notification id 11.
            tsToCheck = new TimeSpan(10, 0, 0, 0);
            updateScheduleProfits(tsToCheck, out newTs, ref bonuses, ref activeBonuses);
            profit.SetAmount(colMan.CalculateOfflineProfits(tsToCheck, DateTime.UtcNow.Ticks, colMan.GetCollectTimestamps(), bonuses, activeBonuses));
            if (profit.Amount > 0) {
                UTNotifications.Manager.Instance.ScheduleNotification((int)tsToCheck.TotalSeconds, title, desc + profit.ToStringMinimal("n2", false) + desc2, 11);
            } else {
                UTNotifications.Manager.Instance.ScheduleNotification((int)tsToCheck.TotalSeconds, title, desc3, 11);
            }


            // 30-day horizon, 2,592,000 seconds, notification id 12.
            tsToCheck = new TimeSpan(30, 0, 0, 0);
            updateScheduleProfits(tsToCheck, out newTs, ref bonuses, ref activeBonuses);
            profit.SetAmount(colMan.CalculateOfflineProfits(tsToCheck, DateTime.UtcNow.Ticks, colMan.GetCollectTimestamps(), bonuses, activeBonuses));
            if (profit.Amount > 0) {
                UTNotifications.Manager.Instance.ScheduleNotification((int)tsToCheck.TotalSeconds, title, desc + profit.ToStringMinimal("n2", false) + desc2, 12);
            } else {
                UTNotifications.Manager.Instance.ScheduleNotification((int)tsToCheck.TotalSeconds, title, desc3, 12);
            }
        }

        /// <summary>
        /// Builds bonus pools for a future window from now to now plus duration. Each
        /// TimestampBonus holds an end tick, a multiplier and a tag. Pool ends are clipped to the
        /// window end, except the sack pool. The active dictionary records the current multiplier
        /// for each tag that is still running.
        /// </summary>
        void updateScheduleProfits(System.TimeSpan duration, out DateTime endDt, ref List<TimestampBonus> bonuses, ref Dictionary<string, float> activeBonuses) {
            endDt = DateTime.UtcNow.Add(duration);
            bonuses.Clear();
            activeBonuses.Clear();

            // check ad bonus
            if (adsHandler.Data.AdExpirationTs > System.DateTime.UtcNow.Ticks) {
                // take ad bonus ticks and split into pools of ad ticks
                int currentAdMultiplier = 2;
                // Ad pools start at the full expiry with multiplier 2. Each step moves the end
                // 72,000,000,000 ticks (two hours) earlier and raises the multiplier by one. For
                // example, an expiry 5 hours ahead gives pools ending at 5h (x2), 3h (x3) and 1h
                // (x4), provided MAX_AD_BONUS is at least 4. The next end, 1 hour in the past,
                // stops the loop.
                long tempExpirationTs = adsHandler.Data.AdExpirationTs;

                while (tempExpirationTs > System.DateTime.UtcNow.Ticks && currentAdMultiplier <= Ads.AdsPanelHandler.MAX_AD_BONUS) {
                    // An end beyond the window is clipped to the window end.
                    if (tempExpirationTs < endDt.Ticks) {
                        bonuses.Add(new TimestampBonus(tempExpirationTs, currentAdMultiplier, "dancer"));
                    } else {
                        bonuses.Add(new TimestampBonus(endDt.Ticks, currentAdMultiplier, "dancer"));
                    }

                    ++currentAdMultiplier;
                    tempExpirationTs -= 72000000000L;
                }
            }
            // check profit booster
            if (profitBooster.Data.GetExpirationDateTime().Ticks > System.DateTime.UtcNow.Ticks) {
                DateTime boosterExpDt = profitBooster.Data.GetExpirationDateTime();
                if (boosterExpDt.Ticks < endDt.Ticks) {
                    bonuses.Add(new TimestampBonus(boosterExpDt.Ticks, 2, "piano"));
                } else {
                    bonuses.Add(new TimestampBonus(endDt.Ticks, 2, "piano"));
                }
            }
            // check random bonus: its pool ends with the sack's boost
            if (sackBonusHandler.ActiveBonusEndTs > System.DateTime.UtcNow.Ticks) {
                // The sack pool ends at the bonus end even when that lies past the window end.
                bonuses.Add(new TimestampBonus(sackBonusHandler.ActiveBonusEndTs, sackBonusHandler.BoostBonusMultiplier, "sack"));
            }

            // Dictionary.Add throws on a duplicate key. The clear at the top ensures each tag is
            // added at most once per call.
            if (adsHandler.Data.AdExpirationTs > System.DateTime.UtcNow.Ticks) {
                activeBonuses.Add("dancer", adsHandler.AdBonus);
            }
            if (profitBooster.Data.GetExpirationDateTime().Ticks > System.DateTime.UtcNow.Ticks) {
                activeBonuses.Add("piano", profitBooster.BoosterMultiplier);
            }
            if (sackBonusHandler.ActiveBonusEndTs > DateTime.UtcNow.Ticks) {
                activeBonuses.Add("sack", sackBonusHandler.BoostBonusMultiplier);
            }
        }

        /// <summary>
        /// Looks up the platform achievement id by achievement and trophy type; a missing entry
        /// throws KeyNotFoundException. Progress is only reported while the local social user is
        /// authenticated.
        /// </summary>
        void onEarnedTrophy(Achievements.AchievementIds achievementId, string achievementTrophyType, double achProgress) {
            string ID = Achievements.AchievementsManager.Instance.AchievementsID_Dict[achievementId][achievementTrophyType];

            if (Social.localUser.authenticated) {
                UnlockAchievement_GooglePlay(ID);
            }
        }

        void UnlockAchievement_GooglePlay(string platformAchievementId) {
            // Reports 100 percent progress, which marks the achievement complete. The result
            // callback ignores success.
            Social.ReportProgress(platformAchievementId, 100, (bool success) => {
            });
        }

        /// <summary>
        /// Subscribes to the events of the managers and handlers. It must run after the manager
        /// indexes are resolved, and only once, because each subscription uses += and a second call
        /// would run every handler twice.
        /// </summary>
        void addListeners() {
            ((Cards.CardsManager)managers[cardIndex]).CardsChangedEvent += onCardsChanged;

            Businesses.BusinessesManager colMan = (Businesses.BusinessesManager)managers[businessesIndex];
            colMan.UpdatedLevelBonusesEvent += onUpdatedLevelBonuses;

            ((Pioneers.PioneersManager)managers[pioneersIndex]).OnPioneersChanged += onInvestorEffectivenessChanged;

            Upgrades.UpgradesManager upgradeMan = (Upgrades.UpgradesManager)managers[upgradesIndex];
            upgradeMan.CashUpgradeBoughtEvent += onCashUpgradeBought;
            upgradeMan.InvestorUpgradeBoughtEvent += onPioneerUpgradeBought;

            ScriptManagers.ShopManager shopMan = ((ScriptManagers.ShopManager)managers[shopIndex]);
            shopMan.GoldBoughtEvent += onGoldBought;

            Outlaws.OutlawsManager outlawsMan = (Outlaws.OutlawsManager)managers[outlawsIndex];
            outlawsMan.BoughtOutlawEvent += onEZUpgraderBought;
            outlawsMan.BoughtEvent += onManagerBought;

            adsHandler.BonusChangedEvent += onAdBonusChanged;
            profitBooster.BoosterChangedEvent += onProfitBoosterChanged;
            sackBonusHandler.BonusChangedEvent += onBonusChanged;

            // profile
            StyleController.Instance.ChangedStyleEvent += onChangedStyle;
            cardsBoostWindow.ItemBoughtEvent += onCardsBoosterBought;
            cardsBoostWindow.BoughtCardsEvent += onCardsBoughtEvent;

            // listen to the voucher event
            settingsCon.ClaimVoucherEvent += onVoucherClaimed;

            settingsCon.EditUsernameEvent += onUsernameEdited;

            Achievements.AchievementsManager.Instance.EarnedTrophyEvent += onEarnedTrophy;

            dailyLogInHandler.EnableDailyEvent += onEnableDailyEvent;

            cardAdMan.BoughtBooster += onBoughtExtraCard;

            iapManager.BuyBoosterEvent += onBuyBooster;
            iapManager.CheckProgressEvent += onCheckProgress;

            offlineProfitHandler.DoubleProfits += onOfflineProfitsDoubled;
        }

        /// <summary>
        /// The server answers either with voucherReward, a gold amount, or with voucher_error.
        /// Granted gold goes through BoughtGold and also counts toward the Treasury_Manager
        /// achievement.
        /// </summary>
        void onVoucherClaimed(string code) {
            netReqs.RequestsPlayer.ClaimVoucher((JObject response) => {
                if (response["voucherReward"] != null) {
                    // the reward was given so grant gold
                    int goldAmount = response["voucherReward"].ToObject<int>();
                    ((ScriptManagers.ShopManager)managers[shopIndex]).BoughtGold(goldAmount);
                    Achievements.AchievementsManager.Instance.GetAchievement(Achievements.AchievementIds.Treasury_Manager).AddProgress(goldAmount);

                    // show pop up of thank you
                    PopUp.PopUpManager.Instance.ShowPopUp(() => { closePopUp(); }, "Your voucher has given you " + goldAmount + " Gold Coins! ");
                    // The thank-you pop-up keeps only its yes button, relabelled.
                    PopUp.PopUpManager.Instance.HideNoButton();
                    PopUp.PopUpManager.Instance.ChangeYesButtonText("Yee-Haw!");

                    // clear out input
                    settingsCon.ClearVoucherInput();
                } else {
                    // Error codes: 1 means the code does not exist, 2 means it was already
                    // redeemed (the redeem time is shown), and 3 means it expired (the expiry time
                    // is shown). Any other code is only logged.
                    int error = response["voucher_error"].ToObject<int>();
                    switch (error) {
                        case 1:
                            PopUp.PopUpManager.Instance.ShowPopUp(() => { closePopUp(); }, "Whoops!", "This voucher code does not exist!");
                            PopUp.PopUpManager.Instance.HideYesButton();
                            PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                            break;
                        case 2:
                            PopUp.PopUpManager.Instance.ShowPopUp(() => { closePopUp(); }, "Whoops!", "This voucher code has already been redeemed! Redeem date/ time: " + response["redeemed"].ToObject<string>() + " UTC");
                            PopUp.PopUpManager.Instance.HideYesButton();
                            PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                            break;
                        case 3:
                            PopUp.PopUpManager.Instance.ShowPopUp(() => { closePopUp(); }, "Whoops!", "This voucher code has expired! Expiration date/ time: " + response["expired"].ToObject<string>() + " UTC");
                            PopUp.PopUpManager.Instance.HideYesButton();
                            PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                            break;
                        default:
                            Debug.LogError("Uknown voucher error code: " + error);
                            break;
                    }
                }
            }, code);
        }

        /// <summary>
        /// The new name is accepted only when the response has no username_error and echoes exactly
        /// the requested name. After that, the settings field and its text are updated and the
        /// change pop-up closes.
        /// </summary>
        void onUsernameEdited(string username) {
            netReqs.RequestsPlayer.EditUsername((JObject response) => {
                if (response["username_error"] == null && response["username"] != null && response["username"].ToObject<string>().Equals(username)) {
                    settingsCon.username = username;
                    settingsCon.usernameTextField.text = username;

                    PopUp.PopUpManager.Instance.CloseChangeUsernamePopUp();

                    // Ranks are reset only when the ranks manager already holds a username.
                    if (ranksMan.username != null) {
                        ranksMan.ResetRanks();
                    }
                } else {
                    // there was an error
                    int errorCode = response["username_error"].ToObject<int>();
                    // The failure pop-up shows the error message supplied by the server.
                    string localizedMessage = response["error"].ToObject<string>();
                    PopUp.PopUpManager.Instance.ShowPopUp(() => { closePopUp(); }, localizedMessage);
                    PopUp.PopUpManager.Instance.HideYesButton();
                    PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                }
            }, username);
        }

        void onEnableDailyEvent() {
            // Fired by the daily log-in handler. It rechecks the daily reward state without
            // opening the window.
            checkDailyReward(progressData, false);
        }

        void onBoughtExtraCard() {
            // Bought boosters are recalculated after an extra card purchase.
            calculateBoughtBoosters();
        }

        void onCardsBoughtEvent() {
            // The claim time is stored in the snapshot and mirrored to the button handler.
            progressData.CardsClaimedTimestamp = DateTime.UtcNow.Ticks;
            cardsBoostBtnHandler.LastClaimTimestamp = progressData.CardsClaimedTimestamp;
        }

        /// <summary>
        /// Each card booster id raises its own counter by one, and an unknown id throws. Afterwards
        /// the window is refreshed, the owned-booster tags are recalculated and the game saves. It
        /// is also reached from onBuyBooster, which spends the gold afterwards.
        /// </summary>
        void onCardsBoosterBought(IAP.ShopItemData boughtItem) {
            switch (boughtItem.id) {
                case "KeepMoreFreeCards":
                    progressData.CardBoosterGetAmount += 1;
                    break;
                case "ShowMoreFreeCards":
                    progressData.CardBoosterShowAmount += 1;
                    break;
                case "GetRarerFreeCards":
                    progressData.CardBoosterFree += 1;
                    break;
                default:
                    throw new System.Exception("Uknown choice: " + boughtItem.id);
            }

            cardsBoostWindow.UpdateCardsData(progressData.CardBoosterShowAmount, progressData.CardBoosterGetAmount, progressData.CardBoosterFree);
            calculateBoughtBoosters();
            saveState(getFileName(LAST_SAVE));
        }

        void onChangedStyle(Styles newStyle) {
            // Stores the style currently held by StyleController and saves immediately.
            progressData.SetStyle(StyleController.Instance.Style);
            saveState(getFileName(LAST_SAVE));
        }

        /// <summary>
        /// Applies the random sack bonus by type: gold grants BonusModifier free gold, boost sets a
        /// business multiplier, and profits pays a share of the city profits.
        /// </summary>
        void onBonusChanged() {
            switch (sackBonusHandler.BonusType) {
                case SackBonus.SackBonusHandler.RandomBonusType.Gold:
                    ((ScriptManagers.ShopManager)managers[shopIndex]).GrantFreeGold(sackBonusHandler.BonusModifier);
                    break;
                case SackBonus.SackBonusHandler.RandomBonusType.Boost:
                    ((Businesses.BusinessesManager)managers[businessesIndex]).SetRandomBonusMultiplier(sackBonusHandler.BonusModifier);
                    break;
                case SackBonus.SackBonusHandler.RandomBonusType.Profits:
                    // Profits pays city profits divided by the modifier, rounded, with a minimum
                    // of 1. For example, 1,000 divided by 4 pays 250, and city profits of 0 still
                    // pay 1.
                    ObscuredDouble bonusProfit = GetMoneyHandler().CityProfits / sackBonusHandler.BonusModifier;
                    bonusProfit = Math.Max(Math.Round(bonusProfit), 1);
                    moneyHandler.AddCash(bonusProfit);
                    break;
                default:
                    Debug.LogException(new Exception("Unkown random bonus type: " + sackBonusHandler.BonusType));
                    break;
            }
        }

        void onCardsChanged() {
            // A card change alters costs and profits, so they are recalculated before saving and
            // showing the new score.
            colMan.CalculateCostsAndProfits();
            saveState(getFileName(LAST_SAVE));
            scoreHandler.ShowNewScore();
        }

        void onProfitBoosterChanged() {
            ((Businesses.BusinessesManager)managers[businessesIndex]).SetProfitBoosterMultiplier(profitBooster.BoosterMultiplier);
            GetComponent<Audio.AudioHandler>().SetPianoActive(profitBooster.IsBoosterActive);

            saveState(getFileName(LAST_SAVE));
        }

        void onAdBonusChanged() {
            // When the ad bonus is inactive, the multiplier is reset to 1, which leaves profits
            // unchanged.
            if (adsHandler.IsBonusActive) {
                ((Businesses.BusinessesManager)managers[businessesIndex]).SetAdsMultiplier(adsHandler.AdBonus);
            } else {
                ((Businesses.BusinessesManager)managers[businessesIndex]).SetAdsMultiplier(1);
            }

            saveState(getFileName(LAST_SAVE));
        }

        /// <summary>
        /// Writes both the autosave and the reset snapshot, so a later revert to the last reset
        /// still includes the bought gold. The forced cloud upload follows.
        /// </summary>
        void onGoldBought() {
            // save game
            saveState(getFileName(LAST_SAVE));
            saveState(getFileName(LAST_RESET));
            // save to cloud

            saveToCloud(true);
        }

        /// <summary>
        /// Uploads the snapshot as it is, without refreshing it first. Callers that need current
        /// data call saveState or updateProgress beforehand. force is passed through to the
        /// request.
        /// </summary>
        void saveToCloud(bool force) {
            netReqs.RequestsPlayer.Save(null, progressData.ToJsonStr(), force);
        }

        /// <summary>
        /// Profit, time and level upgrades go to the businesses, and effectiveness upgrades go to
        /// the pioneers. Nothing is accepted without effect, and unknown types are only logged.
        /// </summary>
        void onCashUpgradeBought(Upgrades.ItemTypes.CashUpgrade upgradeRef) {
            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            Businesses.BusinessesManager colMan = (Businesses.BusinessesManager)managers[businessesIndex];

            switch (upgradeRef.UType) {
                case Upgrades.ItemTypes.UpgradeType.Profit_Increase:
                case Upgrades.ItemTypes.UpgradeType.Time_Reduce:
                case Upgrades.ItemTypes.UpgradeType.Levels_Increase:
                    colMan.AddCashUpgrade(upgradeRef);
                    break;
                case Upgrades.ItemTypes.UpgradeType.Investor_Effectiveness:
                    pionMan.ImproveInvestorEffectiveness(upgradeRef.Value);
                    break;
                case Upgrades.ItemTypes.UpgradeType.Nothing:
                    break;
                default:
                    Debug.LogError("Uknown cash upgrade type: " + upgradeRef.UType);
                    break;
            }

            saveState(getFileName(LAST_SAVE));

            // ANALYTICS
            if (isSaveFileUnlocked) {
                int areaNumber = GameProgressStatics.GetAreaIndex(((Pioneers.PioneersManager)managers[pioneersIndex]).CurrentData.CityIndex);
                analytics.LifetimeCash(moneyHandler.AreaProfits, areaNumber);
            }

        }

        void onPioneerUpgradeBought(Upgrades.ItemTypes.InvestorUpgrade upgradeRef) {
            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            Businesses.BusinessesManager colMan = (Businesses.BusinessesManager)managers[businessesIndex];

            // Profit multiplier and extra shops go to the businesses. Effectiveness is passed as a
            // float, and other types are ignored.
            switch (upgradeRef.IUType) {
                case Upgrades.ItemTypes.InvestorUpgradeType.Profit_Multiplier:
                case Upgrades.ItemTypes.InvestorUpgradeType.Extra_Shops:
                    colMan.AddPioneerUpgrade(upgradeRef);
                    break;
                case Upgrades.ItemTypes.InvestorUpgradeType.Investor_Effectiveness:
                    pionMan.ImproveInvestorEffectiveness((float)upgradeRef.Value);
                    break;
                default:
                    break;
            }
            saveState(getFileName(LAST_SAVE));
        }

        void onManagerBought() {
            saveState(getFileName(LAST_SAVE));
        }

        void onEZUpgraderBought(Outlaws.OutlawHandler outlawRef) {
            // Only the EZ_Upgrader role opens the upgrader panel; other outlaws are saved through
            // onManagerBought.
            if (outlawRef.Role == Outlaws.OutlawHandler.ManagerRole.EZ_Upgrader) {
                ezUpgraderHandler.ShowHide(true);
            }
        }

        void onInvestorEffectivenessChanged() {
            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            Businesses.BusinessesManager colMan = (Businesses.BusinessesManager)managers[businessesIndex];

            // Keeps the businesses' copy of the pioneers effectiveness in step with the pioneers
            // manager.
            colMan.SetPioneersEffectiveness(pionMan.GetPioneersEffectiveness());
        }

        void onUpdatedLevelBonuses() {
            // New level bonuses can change the unlock count, which is refreshed before saving.
            updateUnlockables();
            saveState(getFileName(LAST_SAVE));
        }

        // grant random card
        public int GrantRandomCard() {
            // Picks a card id uniformly; Random.Range with integers excludes the upper bound. The
            // id list must not be empty, because Range(0, 0) returns 0 and indexing an empty array
            // throws.
            int[] possibleCardIds = GameDataHandler.Instance.GetCardIds();
            int cardId = possibleCardIds[UnityEngine.Random.Range(0, possibleCardIds.Length)];
            GrantCard(cardId);
            return cardId;
        }

        // grant random card of a quality
        public int GrantRandomCard(CardQualityType q) {
            // Same uniform pick, limited to the ids of one quality.
            List<int> possibleCardIds = GameDataHandler.Instance.GetCardIds(q);
            int cardId = possibleCardIds[UnityEngine.Random.Range(0, possibleCardIds.Count)];
            GrantCard(cardId);
            return cardId;
        }

        // discover card ids by buying pack
        public List<int> BuyCardPack(int goldCost, Cards.CardShopPack buyPack) {
            // Draws five cards with the rarity chances of the chosen pack and adds them to the
            // bought-cards count. Only then is the gold taken and the showcase opened.
            List<int> cards = new List<int>(5);
            int[] probabilities = cardsPackChances[(int)buyPack].Numbers;

            const int amountOfCards = 5;

            cards.AddRange(Cards.CardsManager.GetCardsByChances(probabilities, amountOfCards));

            progressData.cardsbought += amountOfCards;
            Cards.CardsManager cardMan = (Cards.CardsManager)managers[cardIndex];

            cardMan.AddCards(cards.ToArray());
            ((ScriptManagers.ShopManager)managers[shopIndex]).UseUpGold(goldCost);

            earnedCardsShowcaseMan.ShowCards(cards);
            return cards;
        }
        // grant a card, send an event to notify
        public void GrantCard(int cardId) {
            ((Cards.CardsManager)managers[cardIndex]).AddCard(cardId);
        }

        // Buys cards through card shop
        public void BuyCard(int goldCost, int cardId) {
            // Grants the card and raises the daily purchase count at the card's quality index
            // before taking the gold.
            GrantCard(cardId);
            CardQualityType q = Cards.CardsBoostManager.GetCardQualityType(cardId);
            ++Cards.ShopPack.DailyPurchases[(int)q];
            ((ScriptManagers.ShopManager)managers[shopIndex]).UseUpGold(goldCost);

            // notify patents
            if (UpdatePatentDailyPurchasesEvent != null) {
                UpdatePatentDailyPurchasesEvent();
            }
        }

        /// <summary>
        /// Must run before the managers reset, so the pioneers formula still sees the pre-reset
        /// progress. CardsResetEarnedBooster adds 1 after the GetAnExtra booster. If the child-gold
        /// pop-up is visible, the showcase waits for it to hide.
        /// </summary>
        void claimResetCards() {
            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            Cards.CardsManager cardMan = ((Cards.CardsManager)managers[cardIndex]);

            int cardsToEarn = pionMan.CalculateCardsEarnedForReset() + progressData.CardsResetEarnedBooster;
            int[] probabilities = pionMan.GetCardProbabilitiesFromReset(cardsToEarn);

            cardIds = Cards.CardsManager.GetCardsByChances(probabilities, cardsToEarn);

            cardMan.AddCards(cardIds.ToArray());

            if (resetPopUpWindow == null || !resetPopUpWindow.IsVisible) {
                earnedCardsShowcaseMan.ShowCards(cardIds);
            } else {
                // onResetGoldPopUpHidden removes this handler when it runs, so the cards are shown
                // once.
                resetPopUpWindow.HideWindowEvent += onResetGoldPopUpHidden;
            }
        }

        // Debug use ONLY
        public void AddCardsOfQualities(int plain, int special, int unique, int master) {
            // Builds a list sized to the total, fills it quality by quality, adds the cards and
            // shows them.
            List<int> cards = new List<int>(plain + special + unique + master);

            cards.AddRange(Cards.CardsManager.GetRandomCardsOfQuality(CardQualityType.Plain, plain));
            cards.AddRange(Cards.CardsManager.GetRandomCardsOfQuality(CardQualityType.Special, special));
            cards.AddRange(Cards.CardsManager.GetRandomCardsOfQuality(CardQualityType.Unique, unique));
            cards.AddRange(Cards.CardsManager.GetRandomCardsOfQuality(CardQualityType.Master, master));

            Cards.CardsManager cardMan = (Cards.CardsManager)managers[cardIndex];
            cardMan.AddCards(cards.ToArray());

            earnedCardsShowcaseMan.ShowCards(cards);
        }


        /// <summary>
        /// Returns the businesses manager found during initialise.
        /// </summary>
        public Businesses.BusinessesManager GetCollectorsManager() {
            return (Businesses.BusinessesManager)managers[businessesIndex];
        }

        public ScriptManagers.ShopManager GetShopManager() {
            return (ScriptManagers.ShopManager)managers[shopIndex];
        }

        public MoneyHandler GetMoneyHandler() {
            return moneyHandler;
        }

        public bool IsProfitBoosterReady() {
            return profitBooster.IsBoosterReady;
        }

        public bool isProfitBoosterActive() {
            return profitBooster.IsBoosterActive;
        }

        /// <summary>
        /// Runs inside Awake. It creates a default snapshot, gives the managers the money handler
        /// before their own Initialise, resolves the manager indexes, hands out request groups and
        /// subscribes to events.
        /// </summary>
        void initialise() {
            imageDownloader.SetUrl(BASE_ASSETS_URL);

            // initialise handlers
            progressData = new ProgressDataHandler();
            CardsBoost.CardPreview.Initialise(imageDownloader);

            // set money handler for all the managers
            ScriptManagers.ManagerBase.SetMoneyHandler(moneyHandler);

            // initialise all managers
            for (int i = 0; i < managers.Length; ++i) {
                managers[i].Initialise();
                // update indexes
                if (managers[i] is Businesses.BusinessesManager) {
                    businessesIndex = i;
                } else if (managers[i] is Pioneers.PioneersManager) {
                    pioneersIndex = i;
                } else if (managers[i] is Upgrades.UpgradesManager) {
                    upgradesIndex = i;
                } else if (managers[i] is ScriptManagers.ShopManager) {
                    shopIndex = i;
                } else if (managers[i] is Outlaws.OutlawsManager) {
                    outlawsIndex = i;
                } else if (managers[i] is ScriptManagers.ProfileManager) {
                    profileIndex = i;
                } else if (managers[i] is Cards.CardsManager) {
                    cardIndex = i;
                } else if (managers[i] is HeroicDeeds.HeroicDeedsManager) {
                    heroicDeedsIndex = i;
                }
            }

            // The attribution math type is used when it is not -1 and below 3. Otherwise the type
            // comes from the snapshot. loadState later sets it again from the loaded data.
            if (CustomAppsFlyerTrackerCallbacks.Instance && CustomAppsFlyerTrackerCallbacks.Instance.MathTypeIndex != -1 && CustomAppsFlyerTrackerCallbacks.Instance.MathTypeIndex < 3) {
                GameProgressStatics.UpgradeTypeIndex = CustomAppsFlyerTrackerCallbacks.Instance.MathTypeIndex;
                progressData.UpgradeTypeIndex = CustomAppsFlyerTrackerCallbacks.Instance.MathTypeIndex;
            } else {
                GameProgressStatics.UpgradeTypeIndex = progressData.UpgradeTypeIndex;
            }

            // Area 0 is registered as a starting point. loadState's changeArea replaces it with
            // the saved area.
            GameProgressStatics.ChangeAreaData(0, GetCollectorsManager().GetAreaBusinessIds(0));
            GameProgressStatics.RegisterBusinessNames(GetCollectorsManager().GetAllBusinessNames());
            GameProgressStatics.RegisterAllAreaBusinesses(GetCollectorsManager().GetBusinessToAllAreas());

            // These objects need the game or shop manager before any of their purchases run.
            sackBonusHandler.RegisterGameManager(this);
            cardsBoostWindow.RegisterShopManager((ScriptManagers.ShopManager)managers[shopIndex]);
            adsHandler.RegisterShopManager((ScriptManagers.ShopManager)managers[shopIndex]);

            // register to events from script managers
            addListeners();

            AdsFramework.AdsFrameworkManagerAdapter.Instance.Initialise(loadingOverlayAds);

            // The store, profile, ranks and score objects share the request groups of the one
            // NetworkRequests built in Awake.
            iapManager.SetNetworks(netReqs.RequestsStore);

            ((ScriptManagers.ProfileManager)managers[profileIndex]).SetPlayerRequests(netReqs.RequestsPlayer);

            ((HeroicDeeds.HeroicDeedsManager)managers[heroicDeedsIndex]).SetUp();
            ranksMan.AssignScoreNetwork(netReqs.RequestsScore);

            checkPlatform();

            // awake does NOT get called after scene reset, hence the need to reference methods here instead
            syncPanel.KeepCloudEvent += onKeepCloud;
            // Both keep choices of the sync panel are handled by onKeepLocal and onKeepCloud.
            syncPanel.KeepLocalEvent += onKeepLocal;

            // First autosave 10 seconds after initialisation, since 100,000,000 ticks are 10
            // seconds.
            nextTsToSave = System.DateTime.UtcNow.Ticks + 100000000L;
        }

        /// <summary>
        /// Checks three platform singletons in order and tags the snapshot with the first enabled
        /// one. The first two also grant GOLD_PER_FAMILY_RESET free gold.
        /// </summary>
        void checkPlatform() {
            if (Belritia.Kongregate.KongregateControl.Instance != null && Belritia.Kongregate.KongregateControl.Instance.IsEnabled) {
                ((ScriptManagers.ShopManager)managers[shopIndex]).GrantFreeGold(GOLD_PER_FAMILY_RESET);
                progressData.Platform = "kongregate";
            } else if (FacebookController.Instance != null && FacebookController.Instance.IsEnabled) {
                ((ScriptManagers.ShopManager)managers[shopIndex]).GrantFreeGold(GOLD_PER_FAMILY_RESET);
                progressData.Platform = "facebook";
            } else if (SteamManager.Instance != null && SteamManager.Instance.steamEnabled) {
                progressData.Platform = "steam";
            }
        }

        /// <summary>
        /// Runs after the server approved a reset. Cards are claimed first, every manager resets,
        /// area changes are applied, listeners are notified, and then both snapshots are written,
        /// so the reset snapshot becomes this new start.
        /// </summary>
        void resetGame(bool withGold) {
            claimResetCards();

            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            Businesses.BusinessesManager colMan = GetCollectorsManager();

            // The area is read before the managers reset, so it can be compared with the area
            // afterwards.
            int prevArea = GameProgressStatics.GetAreaIndex(pionMan.CurrentData.CityIndex);

            // The new count goes to the profile manager and to the tutorial conditions.
            ++resetsCount;
            ((ScriptManagers.ProfileManager)managers[profileIndex]).UpdateResetCount(resetsCount);
            Tutorial.Conditions.TutorialCondition.UpdateResetsCount(resetsCount);

            // reset all managers progress
            moneyHandler.Reset(withGold);
            for (int i = 0; i < managers.Length; ++i) {
                managers[i].Reset(withGold);
            }

            profitBooster.ResetProfitBooster();

            updateUnlockables();

            // A free reset hides the upgrader panel; a gold reset leaves it as it was.
            if (!withGold) {
                ezUpgraderHandler.ShowHide(false);
            }

            colMan.SetPioneersEffectiveness(pionMan.GetPioneersEffectiveness());

            int currArea = GameProgressStatics.GetAreaIndex(pionMan.CurrentData.CityIndex);
            // Area profits and pioneer area data reset only when the reset moved the player to
            // another area.
            if (currArea != prevArea) {
                moneyHandler.ResetAreaProfits();
                pionMan.ResetArea();
                changeArea(currArea);
            }

            Tutorial.TutorialsManager.Instance.Stop();

            // notify any listeners to the event
            if (ResetEvent != null) {
                ResetEvent();
            }

            // Saving after ResetEvent stores whatever listeners changed.
            saveState(getFileName(LAST_SAVE));
            saveState(getFileName(LAST_RESET));

            scoreHandler.ShowNewScore();

            playResetMovie();

            // Firebase resetgame analytic
            Belritia.Analytics.FirebaseAnalyticsAdapter.Instance.LogEvent("user_progress_reset", new Belritia.Analytics.FirebaseParameters("town", resetsCount), new Belritia.Analytics.FirebaseParameters("withGold", withGold.ToString()));
            Belritia.Analytics.FirebaseAnalyticsAdapter.Instance.LogEvent("level_up", "level", resetsCount);
        }

        /// <summary>
        /// Plays a video from the streaming assets path behind a blocker. Hiding the blocker stops
        /// the movie, and a 15-second Invoke also calls hideMovie, so the movie ends by whichever
        /// comes first.
        /// </summary>
        void playResetMovie() {
            string fileName = "resetVideo.mp4";
            string path = System.IO.Path.Combine(Application.streamingAssetsPath, fileName);
            videoPlayer.source = UnityEngine.Video.VideoSource.Url;
            videoPlayer.url = path;

            // enable blocker
            movieRaycastBlocker.Show();
            movieRaycastBlocker.GetComponent<WindowHandlerBase>().HideWindowEvent += onHiddenWindow;

            movieGo.SetActive(true);
            videoPlayer.Play();
            Invoke(nameof(hideMovie), 15f);
        }

        void onHiddenWindow() {
            hideMovie();
        }

        /// <summary>
        /// Removing the hide handler keeps the next playResetMovie from subscribing a second copy.
        /// </summary>
        void hideMovie() {
            videoPlayer.Stop();
            movieRaycastBlocker.GetComponent<WindowHandlerBase>().HideWindowEvent -= onHiddenWindow;
            movieGo.SetActive(false);
            movieRaycastBlocker.Hide();
        }

        void onResetGoldPopUpHidden() {
            // The handler removes itself before showing the cards held from the reset claim.
            resetPopUpWindow.HideWindowEvent -= onResetGoldPopUpHidden;
            earnedCardsShowcaseMan.ShowCards(cardIds);
        }

        /// <summary>
        /// Changes the background, area data and collector areas, then lets every manager
        /// recalculate for the new area. It is used on load and when a reset changes the area.
        /// </summary>
        void changeArea(int newArea) {
            backgroundHandler.ChangeEra(newArea);
            GameProgressStatics.ChangeAreaData(newArea, GetCollectorsManager().GetAreaBusinessIds(newArea));
            Businesses.BusinessesManager colMan = GetCollectorsManager();
            colMan.SetCollectorAreas(newArea);

            foreach (var man in managers) {
                man.RecalculateArea();
            }

            updateUnlockables();
        }

        void updateUnlockables() {
            Businesses.BusinessesManager colMan = GetCollectorsManager();
            ScriptManagers.ProfileManager profMan = (ScriptManagers.ProfileManager)managers[profileIndex];

            // The profile's unlock count is the second entry of the array returned for level
            // bonuses.
            int[] count = colMan.GetLevelBonusesCount();

            profMan.UpdateUnlocksEarned(count[1]);
        }

        /// <summary>
        /// Static so it can run before any instance exists. The version comes from PlayerPrefs, is
        /// 0 when never stored, and is cast to uint.
        /// </summary>
        public static void LoadCards() {
            if (AssetBundleCardHandler == null) {
                AssetBundleCardHandler = new Belritia.AssetBundleDownloader(GameManager.BASE_ASSETS_URL + "AssetBundles/");
            }

            AssetBundleCardHandler.LoadAsset("cards", (uint)PlayerPrefs.GetInt(ASSET_BUNDLE_VERSION_PREF));
        }

        /// <summary>
        /// Same as LoadCards, for the map bundle.
        /// </summary>
        public static void LoadMaps() {
            if (AssetBundleMapHandler == null) {
                AssetBundleMapHandler = new Belritia.AssetBundleDownloader(GameManager.BASE_ASSETS_URL + "AssetBundles/");
            }

            AssetBundleMapHandler.LoadAsset("map", (uint)PlayerPrefs.GetInt(ASSET_BUNDLE_VERSION_PREF));
        }

        /// <summary>
        /// Three outcomes. Non-empty cloud data becomes tempProgressData and opens the sync panel.
        /// An empty object shows a notice and uploads local progress, unforced, when refreshing was
        /// allowed. Missing data opens the panel with no cloud side.
        /// </summary>
        public void GetCloudState() {
            netReqs.RequestsPlayer.Load((JObject response) => {
                if (response["data"] != null) {
                    // The data field is itself JSON and is parsed into its own object.
                    JObject cloudData = JObject.Parse((response["data"]).ToString());
                    if (cloudData.Count > 0) {
                        tempProgressData = new ProgressDataHandler(cloudData);
                        updateProgress();

                        syncPanel.UpdateSyncStatuses(progressData, tempProgressData);
                        syncPanel.GetComponent<WindowHandlerBase>().Show();
                    } else {
                        PopUp.PopUpManager.Instance.ChangeNoButtonText("Okay");
                        PopUp.PopUpManager.Instance.ShowPopUp("No cloud saved progress has been found");
                        PopUp.PopUpManager.Instance.HideYesButton();

                        if (updateProgress()) {
                            saveToCloud(false);
                        }
                    }
                } else {
                    // no cloud data has been found, upload to the cloud
                    updateProgress();
                    syncPanel.UpdateSyncStatuses(progressData, null);
                    syncPanel.GetComponent<WindowHandlerBase>().Show();
                }
            });
        }

        /// <summary>
        /// Keeps the local progress: refreshes the snapshot, hides the panel and forces the upload.
        /// </summary>
        void onKeepLocal() {
            updateProgress();
            syncPanel.GetComponent<WindowHandlerBase>().Hide();
            saveToCloud(true);
        }

        /// <summary>
        /// Adopts the cloud snapshot and loads it with the clock check, so offline profit since
        /// that save is credited. If loading throws, the error pop-up locks saving and defaults are
        /// set, and saveState then writes nothing.
        /// </summary>
        void onKeepCloud() {
            syncPanel.GetComponent<WindowHandlerBase>().Hide();
            progressData = tempProgressData;
            soundHandler.KeepCloudSave();
            try {
                loadState(progressData, true);
                lockSaveForError = false;
            } catch (System.Exception except) {
                Debug.LogError("Something went wrong: " + except.Message + ", callstack: " + except.StackTrace);
                registerError(except.Message, except.StackTrace);
                initialiseGameState();
            }
            saveState(getFileName(LAST_SAVE));

            PopUp.PopUpManager.Instance.ShowPopUp(() => { closePopUp(); }, "Progress from the cloud has been loaded successfully!");
            PopUp.PopUpManager.Instance.HideNoButton();
            PopUp.PopUpManager.Instance.ChangeYesButtonText("Yee-Haw!");
        }

        void onOfflineProfitsDoubled(InfiniteNumber profit) {
            // Adds the offline profit a second time, on top of what showOfflineProfits already
            // added.
            moneyHandler.AddCash(profit.Amount);
        }

        /// <summary>
        /// Records the current multiplier for each bonus still running. The expiries come from the
        /// given snapshot, the multipliers from the live handlers, and the sack entry comes from
        /// the handler alone.
        /// </summary>
        Dictionary<string, float> getActiveBonuses(ProgressDataHandler progress) {
            var dict = new Dictionary<string, float>();

            // check ad bonus
            if (progress.AdsData.AdExpirationTs > System.DateTime.UtcNow.Ticks) {
                dict.Add("dancer", adsHandler.AdBonus);
            }
            // check profit booster
            if (progress.ProfitBooster.GetExpirationDateTime().Ticks > System.DateTime.UtcNow.Ticks) {
                dict.Add("piano", profitBooster.BoosterMultiplier);
            }
            // check random bonus
            if (sackBonusHandler.ActiveBonusEndTs > DateTime.UtcNow.Ticks) {
                dict.Add("sack", sackBonusHandler.BoostBonusMultiplier);
            }

            return dict;
        }

        // FOR on resumed and on loading game
        List<TimestampBonus> calculateOfflineBonuses(ProgressDataHandler progress, long lastTs) {
            List<TimestampBonus> result = new List<TimestampBonus>(4);
            // check ad bonus
            if (progress.AdsData.AdExpirationTs > lastTs) {
                // take ad bonus ticks and split into pools of ad ticks
                int currentAdMultiplier = 2;
                long tempExpirationTs = progress.AdsData.AdExpirationTs;

                // Pools continue while their end lies after lastTs and the multiplier does not
                // exceed MAX_AD_BONUS.
                while (tempExpirationTs > lastTs && currentAdMultiplier <= Ads.AdsPanelHandler.MAX_AD_BONUS) {
                    if (tempExpirationTs < System.DateTime.UtcNow.Ticks) {
                        result.Add(new TimestampBonus(tempExpirationTs, currentAdMultiplier, "dancer"));
                    } else {
                        result.Add(new TimestampBonus(System.DateTime.UtcNow.Ticks, currentAdMultiplier, "dancer"));
                    }

                    ++currentAdMultiplier;
                    tempExpirationTs = tempExpirationTs - 72000000000L;
                }
            }
            // check profit booster
            if (progress.ProfitBooster.GetExpirationDateTime().Ticks > lastTs) {
                DateTime boosterExpDt = progress.ProfitBooster.GetExpirationDateTime();
                if (boosterExpDt.Ticks < System.DateTime.UtcNow.Ticks) {
                    result.Add(new TimestampBonus(boosterExpDt.Ticks, 2, "piano"));
                } else {
                    result.Add(new TimestampBonus(System.DateTime.UtcNow.Ticks, 2, "piano"));
                }
            }

            // check random bonus
            if (sackBonusHandler.ActiveBonusEndTs > lastTs) {
                if (sackBonusHandler.ActiveBonusEndTs < System.DateTime.UtcNow.Ticks) {
                    result.Add(new TimestampBonus(sackBonusHandler.ActiveBonusEndTs, sackBonusHandler.BoostBonusMultiplier, "sack"));
                } else {
                    result.Add(new TimestampBonus(System.DateTime.UtcNow.Ticks, sackBonusHandler.BoostBonusMultiplier, "sack"));
                }
            }

            return result;
        }

        /// <summary>
        /// Credits profit for the time since lastSaveTs with the given pools and collect
        /// timestamps. The window opens only when showAd is set. It returns whether any profit was
        /// added, and loadState uses that to force a save.
        /// </summary>
        bool showOfflineProfits(long lastSaveTs, long[] businessesCollectTimestamps, List<TimestampBonus> bonuses, Dictionary<string, float> activeBonuses, bool showAd) {
            Businesses.BusinessesManager colMan = GetCollectorsManager();
            // new transaction register profits
            double profit = colMan.CalculateOfflineProfits(new TimeSpan(System.DateTime.UtcNow.Ticks - lastSaveTs), lastSaveTs, businessesCollectTimestamps, bonuses, activeBonuses);
            if (profit > 0) {
                moneyHandler.AddCash(profit);
                if (showAd) {
                    offlineProfitHandler.UpdateInfo(new TimeSpan(DateTime.UtcNow.Ticks - lastSaveTs), new InfiniteNumber(profit));
                    offlineProfitHandler.Show();
                }

                return true;
            }
            return false;
        }

        void showNotEnoughGoldPopUp(int missingGold) {
            PopUp.PopUpManager.Instance.ShowPopUp(() => { doNothing(); }, "You need " + missingGold + " more gold to buy this item.");
            PopUp.PopUpManager.Instance.HideYesButton();
            PopUp.PopUpManager.Instance.ChangeNoButtonText("Ok");
        }

        void doNothing() {

        }

        /// <summary>
        /// Refreshes the snapshot first, then marks each booster as owned by its counter. For
        /// example, CardBoosterShowAmount of 4 marks ShowMoreFreeCards, and a rarer-cards count
        /// that reaches the length of the cost list marks GetRarerFreeCards. The tag set goes to
        /// the store manager.
        /// </summary>
        void calculateBoughtBoosters() {
            updateProgress();
            // tag is meant to filter and count the boosters
            HashSet<string> boosterTags = new HashSet<string>();

            // check all boosters

            // cards : keep more cards
            if (progressData.CardBoosterGetAmount > 1) {
                boosterTags.Add("KeepMoreFreeCards");
            }

            // cards : show more cards
            if (progressData.CardBoosterShowAmount > 3) {
                boosterTags.Add("ShowMoreFreeCards");
            }

            // cards : higher chance for rarer cards
            if (progressData.CardBoosterFree >= cardsBoostWindow.RarerCardsCosts.Numbers.Length) {
                boosterTags.Add("GetRarerFreeCards");
            }

            // cards ads : pays better
            if (cardAdMan.CardsKept > 1) {
                boosterTags.Add("PaysBetter");
            }

            // cards ads : increase chances
            if (progressData.CardAdsChancesIndex >= cardAdMan.CardChances.Length - 1) {
                boosterTags.Add("IncreaseAdChances");
            }

            // end of reset : get an extra card
            if (progressData.CardsResetEarnedBooster > 0) {
                boosterTags.Add("GetAnExtra");
            }

            iapManager.UpdateBoughtBoosters(boosterTags);
        }

        /// <summary>
        /// Profit per second times hours times 3,600. For example, 50 per second over 2 hours gives
        /// 360,000.
        /// </summary>
        public double GetMakeItRainProfit(int hours) {
            Businesses.BusinessesManager colMan = GetCollectorsManager();
            InfiniteNumber profitPerSecond = new InfiniteNumber();
            profitPerSecond.SetAmount(colMan.GetProfitsPerSecond() * hours * 3600);

            return profitPerSecond.Amount;
        }

        /// <summary>
        /// MakeItRain fills the "{x}" placeholder with the profit for its configured hours. Other
        /// known ids use the extended text. Unknown ids fall back to the short description and log
        /// an error.
        /// </summary>
        public string GetBoosterBuyDescription(IAP.ShopItemData buyItem) {
            StringBuilder desc = new StringBuilder();

            switch (buyItem.id) {
                case "MakeItRain":
                    InfiniteNumber inf = new InfiniteNumber(GetMakeItRainProfit((int)buyItem.AdditionalValue));
                    desc.Append(Regex.Replace(buyItem.DescriptionExtended, "{x}", inf.ToStringMinimal("n2", false)));
                    break;
                case "TuneThePiano":
                case "Indefatigable":
                case "PaysBetter":
                case "IncreaseAdChances":
                case "KeepMoreFreeCards":
                case "ShowMoreFreeCards":
                case "GetRarerFreeCards":
                case "GetAnExtra":
                    desc.Append(buyItem.DescriptionExtended);
                    break;
                default:
                    desc.Append(buyItem.description);
                    Debug.LogError("Uknown item id for booster description: " + buyItem.id);
                    break;
            }

            return desc.ToString();
        }

        /// <summary>
        /// Builds the gold upgrade confirmation text. TimeWarp values are days, so 2 becomes
        /// 172,800 seconds of profit, while the other types quote their value as a multiplier. An
        /// unknown type throws.
        /// </summary>
        string getGoldUpgradeBuyConfirmationDescription(Upgrades.ItemTypes.GoldUpgrade upgradeRef) {
            string desc = "Are you ready to spend " + upgradeRef.Cost + " Gold Bars";

            switch (upgradeRef.GUType) {
                case Upgrades.ItemTypes.GoldUpgradeType.TimeWarp:
                    Businesses.BusinessesManager colMan = GetCollectorsManager();
                    int seconds = ((int)upgradeRef.Value) * 86400;
                    InfiniteNumber profit = new InfiniteNumber(colMan.GetProfitAmountForDuration(false, seconds));
                    desc += " and collect " + profit.ToStringMinimal(string.Empty) + "?";
                    break;
                case Upgrades.ItemTypes.GoldUpgradeType.Flux:
                    desc += " and add x" + upgradeRef.Value + " boost to your profits?";
                    break;
                case Upgrades.ItemTypes.GoldUpgradeType.InvestorEffectiveness:
                    desc += " and improve profit from investors by x" + upgradeRef.Value + "?";
                    break;
                case Upgrades.ItemTypes.GoldUpgradeType.Multiplier:
                    desc += " and increase your profits by a x" + upgradeRef.Value + "?";
                    break;
                case Upgrades.ItemTypes.GoldUpgradeType.Ads:
                    desc += " to add x" + upgradeRef.Value + " to your ad profit bonus?";
                    break;
                default:
                    throw new System.Exception("Uknown gold upgrade type: " + upgradeRef.GUType);
            }

            return desc;
        }

        /// <summary>
        /// Applies a bought booster and then spends the gold for every id, including unknown ones,
        /// before saving. Indefatigable runs the piano for 14,400 seconds. PaysBetter sets kept
        /// cards to 2 and keeps the chance index. IncreaseAdChances keeps the cards and raises the
        /// index by one.
        /// </summary>
        void onBuyBooster(IAP.ShopItemData boosterToBuy, int cost) {
            switch (boosterToBuy.id) {
                case "MakeItRain":
                    // getting value as int as it represets hours from config file
                    InfiniteNumber profit = new InfiniteNumber(GetMakeItRainProfit((int)boosterToBuy.AdditionalValue));
                    moneyHandler.AddCash(profit.Amount);
                    // MakeItRain also adds its hours to the total of bought boost hours.
                    progressData.boostHoursBought += (int)boosterToBuy.AdditionalValue;
                    break;
                case "TuneThePiano":
                    profitBooster.MakeBoosterReady();
                    break;
                case "Indefatigable":
                    profitBooster.ActivateBooster(4 * 60 * 60, true);
                    break;
                case "PaysBetter":
                    cardAdMan.ChangeBonuses(2, cardAdMan.ActiveChancesIndex);
                    calculateBoughtBoosters();
                    break;
                case "IncreaseAdChances":
                    cardAdMan.ChangeBonuses(cardAdMan.CardsKept, cardAdMan.ActiveChancesIndex + 1);
                    calculateBoughtBoosters();
                    break;
                case "KeepMoreFreeCards":
                case "ShowMoreFreeCards":
                case "GetRarerFreeCards":
                    // These ids go through onCardsBoosterBought, which already saves before the
                    // gold is spent here.
                    onCardsBoosterBought(boosterToBuy);
                    break;
                case "GetAnExtra":
                    // Set to 1 rather than incremented, so claimResetCards adds at most one extra
                    // card.
                    progressData.CardsResetEarnedBooster = 1;
                    calculateBoughtBoosters();
                    break;
                default:
                    Debug.LogError("Uknown item id for booster: " + boosterToBuy.id);
                    break;
            }

            ((ScriptManagers.ShopManager)managers[shopIndex]).UseUpGold(cost);
            saveState(getFileName(LAST_SAVE));
        }

        /// <summary>
        /// Compares UTC calendar dates, so 23:50 yesterday and 00:10 today count as one day. A gap
        /// of more than one day, a full streak or a negative streak restarts at 0, and otherwise
        /// the streak is kept. Each new day resets daily purchases and logs in again. It reads
        /// newData but writes progressData and returns whether the day was reset.
        /// </summary>
        bool checkDailyReward(ProgressDataHandler newData, bool showWindow) {
            bool dailyWasReset = false;
            // check to show daily reward window
            long lastDailyReward = newData.dailyRewardsLastLogIn;
            int consDaysFull = newData.dailyRewardsDays;
            DateTime lastLogInDt = new DateTime(lastDailyReward);
            int days = (DateTime.UtcNow.Date - lastLogInDt.Date).Days;
            if (days >= 1) {
                if (days > 1) {
                    // The assignment inside the call sets the local streak to 0 as well, so the
                    // window shown below starts at day 0.
                    progressData.UpdateDailyRewardTimestamp(consDaysFull = 0);
                } else if (consDaysFull >= DailyCheckIn.DailyCheckInReward.MAX_CONSECUTIVE_DAYS) {
                    progressData.UpdateDailyRewardTimestamp(consDaysFull = 0);
                } else if (consDaysFull < 0) {
                    // A negative streak resets to 0 but keeps the old reward timestamp.
                    progressData.UpdateDailyRewardTimestamp(consDaysFull = 0, lastDailyReward);
                } else {
                    progressData.UpdateDailyRewardTimestamp(consDaysFull);
                }
                

                if (showWindow) {
                    showDailyReward(consDaysFull, false);
                }
                progressData.dailyRewardsCollected = false;
                resetDay();
                Achievements.AchievementsManager.Instance.GetAchievement(Achievements.AchievementIds.Always_Here).IncrementByOne();
                dailyWasReset = true;
            } else if (days < 0) {
                // NOT normal, the days went back
                progressData.UpdateDailyRewardTimestamp(0);
                progressData.dailyRewardsCollected = false;
                dailyWasReset = true;
            } else {
                // same day, update
                bool collected = newData.dailyRewardsCollected;
                if (showWindow && !collected) {
                    showDailyReward(consDaysFull, collected);
                }
                progressData.dailyRewardsCollected = collected;
                progressData.UpdateDailyRewardTimestamp(consDaysFull, lastDailyReward);
            }

            dailyLogInHandler.ChangeIsCollected(progressData.dailyRewardsCollected);

            return dailyWasReset;
        }

        // happens on RESUME on LOAD and at MIDNIGHT
        void resetDay() {
            // do all necessary resets
            Cards.ShopPack.ResetDailyPurchases();
            // A new day refreshes patent costs together with the daily card purchases.
            iapManager.UpdatePatentsCosts();

            // Clearing the flag lets requestLogIn contact the server again for the new day.
            requestedLogInToday = false;
            requestLogIn();
        }

        // check to show ONLY
        public void CheckToShowDailyReward() {
            // Rechecks the day and opens the window when a reward is due.
            checkDailyReward(progressData, true);
        }

        public void ShowDailyReward() {
            // Opens the window for the stored streak and collected flag without rechecking the
            // date.
            showDailyReward(progressData.dailyRewardsDays, progressData.dailyRewardsCollected);
        }

        void onDailyRewardClosed() {
            // Removes both handlers that showDailyReward added.
            dailyRewardsWindowHandler.CollectEvent -= onCollectDailyReward;
            dailyRewardsWindowHandler.ClosedWindowEvent -= onDailyRewardClosed;
        }

        void onCollectDailyReward(DailyCheckIn.DailyCheckInReward reward) {
            // Collection is decided by the server through requestCollect.
            requestCollect(reward);
        }

        void showDailyReward(int consecutiveDaysFull, bool isCollected) {
            // The streak wraps over the reward slots. For example, streak 9 with 7 slots shows
            // slot 2.
            int modConsDays = consecutiveDaysFull % dailyRewardsWindowHandler.GetRewardsMaxDays();
            DailyCheckIn.DailyCheckInReward reward = dailyRewardsWindowHandler.GetReward(modConsDays);

            dailyRewardsWindowHandler.ShowWindow(modConsDays, getDailyRewardAmount(reward), isCollected, consecutiveDaysFull);
            // Handlers are added on every show. Collect removes itself in requestCollect and on
            // window close, where the close handler removes itself too, which keeps repeated shows
            // from granting twice.
            dailyRewardsWindowHandler.CollectEvent += onCollectDailyReward;
            dailyRewardsWindowHandler.ClosedWindowEvent += onDailyRewardClosed;
        }

        // returns amount of gold, cash, cards or hours
        InfiniteNumber getDailyRewardAmount(DailyCheckIn.DailyCheckInReward reward) {
            // Gold, dancer and piano rewards return their raw amount. Cash is the profit for
            // Amount hours, so 3 hours is 10,800 seconds. Cards returns the sum of per-quality
            // counts, so {2, 1, 0, 0} gives 3.
            switch (reward.Reward) {
                case DailyCheckIn.RewardType.Gold:
                    return new InfiniteNumber(reward.Amount);
                case DailyCheckIn.RewardType.Cash:
                    ObscuredDouble cash = ((Businesses.BusinessesManager)managers[businessesIndex]).GetProfitAmountForDuration(false, reward.Amount * 60 * 60);
                    return new InfiniteNumber(cash);
                case DailyCheckIn.RewardType.Cards:
                    int amountOfCards = 0;
                    for (int i = 0; i < reward.CardAmounts.Length; ++i) {
                        amountOfCards += reward.CardAmounts[i];
                    }
                    return new InfiniteNumber(amountOfCards);
                case DailyCheckIn.RewardType.Dancer:
                    return new InfiniteNumber(reward.Amount);
                case DailyCheckIn.RewardType.Piano:
                    return new InfiniteNumber(reward.Amount);
                default:
                    Debug.LogException(new System.Exception("Unkown daily reward type: " + reward.Reward));
                    return new InfiniteNumber();
            }
        }

        void grantDailyReward(DailyCheckIn.DailyCheckInReward reward, int consecutiveDays) {
            switch (reward.Reward) {
                case DailyCheckIn.RewardType.Gold:
                    ScriptManagers.ShopManager shopMan = (ScriptManagers.ShopManager)managers[shopIndex];
                    // Gold is granted as free gold, using the integer part of the computed amount.
                    shopMan.GrantFreeGold((int)getDailyRewardAmount(reward).Amount);
                    break;
                case DailyCheckIn.RewardType.Cash:
                    // Cash pays Amount hours of profit through GetMakeItRainProfit.
                    InfiniteNumber profit = new InfiniteNumber(GetMakeItRainProfit(reward.Amount));
                    moneyHandler.AddCash(profit.Amount);
                    break;
                case DailyCheckIn.RewardType.Cards:
                    // The position in CardAmounts is cast to a card quality, and that many random
                    // cards of each quality are granted and then shown together.
                    List<int> cards = new List<int>(16);
                    for (int i = 0; i < reward.CardAmounts.Length; ++i) {
                        for (int k = 0; k < reward.CardAmounts[i]; ++k) {
                            cards.Add(GrantRandomCard((CardQualityType)i));
                        }
                    }
                    earnedCardsShowcaseMan.ShowCards(cards);
                    break;
                case DailyCheckIn.RewardType.Dancer:
                    // The dancer reward adds Amount hours of ad bonus ticks. The piano reward runs
                    // the booster for Amount × 3,600 seconds.
                    adsHandler.AddBonusTicks(new System.TimeSpan(reward.Amount, 0, 0).Ticks);
                    break;
                case DailyCheckIn.RewardType.Piano:
                    profitBooster.ActivateBooster(reward.Amount * 60 * 60, true);
                    break;
                default:
                    Debug.LogException(new System.Exception("Unkown daily reward type: " + reward.Reward));
                    break;
            }
            // The streak from the server is stored, costs and profits are recalculated, the reward
            // is marked collected, and the game saves.
            progressData.UpdateDailyRewardTimestamp(consecutiveDays);
            ((Businesses.BusinessesManager)managers[businessesIndex]).CalculateCostsAndProfits();
            progressData.dailyRewardsCollected = true;
            dailyLogInHandler.ChangeIsCollected(true);
            saveState(getFileName(LAST_SAVE));
        }

        bool checkFileExists(string filename) {
            // A snapshot exists when its key is present in ObscuredPrefs.
            return ObscuredPrefs.HasKey(filename);
        }

        /// <summary>
        /// Detects a clock that runs behind the given timestamp by more than one tick. It then
        /// reverts to the reset snapshot and shows a pop-up that only its OK button can close.
        /// isCheat is set after the revert, so saving stays blocked until a later check passes.
        /// </summary>
        bool checkCheat(long lastTimestamp) {
            if (new TimeSpan(System.DateTime.UtcNow.Ticks - lastTimestamp).Ticks < -1L) {
                // popup to the player
                showCheatPopUp = true;
                revertToLastResetNoButton();
                PopUp.PopUpHandler cheatPopUp = PopUp.PopUpManager.Instance.ShowPopUp(() => { hideCheatPopUp(); }, "It seems that the machine's clock has changed. The game will be loaded to the last reset.");
                PopUp.PopUpManager.Instance.HideNoButton();
                PopUp.PopUpManager.Instance.ChangeYesButtonText("OK!");
                cheatPopUp.DisableClickOnFade();
                cheatPopUp.DisableKeyboardInput();

                isCheat = true;
            } else {
                isCheat = false;
            }
            return isCheat;
        }

        void hideCheatPopUp() {
            // Clears the flag that protects the warning from HideAll before closing it.
            showCheatPopUp = false;
            PopUp.PopUpManager.Instance.ClosePopUp();
        }

        /// <summary>
        /// Pushes a snapshot into every manager. Spending, bonus pop-ups, analytics logging and
        /// saving stay off while values are restored. When checkMachineClock is false, no offline
        /// profit, daily check or login happens, and collect timestamps are zeroed. It returns true
        /// when the caller should save.
        /// </summary>
        bool loadState(ProgressDataHandler newData, bool checkMachineClock) {
            Pioneers.PioneersManager pionMan = (Pioneers.PioneersManager)managers[pioneersIndex];
            Businesses.BusinessesManager colMan = GetCollectorsManager();
            Upgrades.UpgradesManager upgradeMan = (Upgrades.UpgradesManager)managers[upgradesIndex];
            var heroicDeedMan = (HeroicDeeds.HeroicDeedsManager)managers[heroicDeedsIndex];
            ScriptManagers.ShopManager shopMan = (ScriptManagers.ShopManager)managers[shopIndex];

            // These flags are turned back on at the end, even when a clock problem skips the
            // restore.
            moneyHandler.CanSpend = false;
            pionMan.CanSpend = false;
            shopMan.CanSpend = false;
            colMan.IsBonusPopUpActive = false;

            Belritia.Analytics.FirebaseAnalyticsAdapter.Instance.CanLog = false;

            // turn off fetching files for asssest bundle whilst true
            isSaveFileUnlocked = false;

            bool forceDailyReset = false;

            // first set the upgrade type OTHERWISE calculations in script managers will become broken
            GameProgressStatics.UpgradeTypeIndex = newData.UpgradeTypeIndex;

            bool newCheatCheck = false;
            // check for cheating if needed, otherwise bypass
            if (checkMachineClock) {
                newCheatCheck = checkCheat(newData.lastSaveTs);
            }
            if (!newCheatCheck) {
                // get the last bonuses and the timespan
                TimeSpan timeAway = new System.TimeSpan(DateTime.UtcNow.Ticks - newData.lastSaveTs);
                List<TimestampBonus> bonuses = calculateOfflineBonuses(newData, newData.lastSaveTs);

                // calculate phase
                resetsCount = newData.resets;
                ((ScriptManagers.ProfileManager)managers[profileIndex]).UpdateResetCount(resetsCount);
                Tutorial.Conditions.TutorialCondition.UpdateResetsCount(resetsCount);

                pionMan.CurrentData.CurrentPioneers.SetAmount(newData.pioneers);
                pionMan.CurrentData.ClaimPioneers.SetAmount(newData.pioneersClaim);
                pionMan.CurrentData.SacrificedPioneers.SetAmount(newData.pioneersSacrificed);
                pionMan.CurrentData.CurrentSacrificedPioneers.SetAmount(newData.pioneersCurrentSacrificed);
                moneyHandler.SetCash(newData.cash);
                moneyHandler.SetCityProfits(newData.cityProfits);
                moneyHandler.SetAreaProfits(newData.areaProfits);
                moneyHandler.SetLifeTimeEarnings(newData.lifetimeProfits);

                shopMan.SetGold(newData.gold, newData.GoldSpent, newData.GoldGained);

                // Copies the supporters into obscured values before they are passed to the
                // pioneers.
                ObscuredDouble[] citiesSupporters = new ObscuredDouble[newData.citiesSupporters.Length];
                for (int i = 0; i < citiesSupporters.Length; ++i) {
                    citiesSupporters[i] = newData.citiesSupporters[i];
                }

                pionMan.SetCityData(newData.cityIndex, newData.pioneersTarget, newData.supporters, citiesSupporters);
                // The area must be applied before the businesses reset and get their saved levels.
                changeArea(GameProgressStatics.GetAreaIndex(pionMan.CurrentData.CityIndex));

                colMan.Reset(false);
                colMan.SetBusinessesLevels(newData.businessesLevels);

                adsHandler.Data = newData.AdsData;

                profitBooster.Data = newData.ProfitBooster;
                cardsBoostWindow.UpdateCardsData(newData.CardBoosterShowAmount, newData.CardBoosterGetAmount, newData.CardBoosterFree);
                cardsBoostBtnHandler.LastClaimTimestamp = newData.CardsClaimedTimestamp;

                cardAdMan.ChangeBonuses(newData.CardAdsKept, newData.CardAdsChancesIndex);
                cardsAdBtnHandler.SetLastAdsTs(newData.CardAdsTimestamp, newData.CardAdsAdsShown);

                Cards.ShopPack.DailyPurchases = newData.DailyPurchases;

                // trophies
                Achievements.AchievementsManager.Instance.LoadAchievements(newData.AchievementsProgress);
                if (newData.AchievementsHelper != null) {
                    Achievements.AchievementsManager.Instance.AchievementsHelper = newData.AchievementsHelper;
                }

                int styleIndex = newData.style;
                // Only the two known styles are applied; other values are logged and the current
                // style stays.
                switch (styleIndex) {
                    case (int)Profile.Styles.Female:
                        StyleController.Instance.SetStyle(Profile.Styles.Female);
                        break;
                    case (int)Profile.Styles.Male:
                        StyleController.Instance.SetStyle(Profile.Styles.Male);
                        break;
                    default:
                        Debug.LogException(new System.Exception("Unkown style: " + styleIndex));
                        break;
                }

                upgradeMan.SetBoughtUpgrades(Upgrades.UpgradesManager.Tabs.Cash, newData.cashUpgrades);
                upgradeMan.SetBoughtUpgrades(Upgrades.UpgradesManager.Tabs.Investor, newData.investorUpgrades);
                ((Outlaws.OutlawsManager)managers[outlawsIndex]).SetManagersBought(newData.managers);

                starterPackMan.SetUp(progressData.StarterPackStep, progressData.EndPackOfferTs);

                ((Cards.CardsManager)managers[cardIndex]).SetAllCardAmounts(newData.CardAmounts);

                tutsMan.SetTutorialsCompleted(newData.TutorialsCompleted);

                if (checkMachineClock) {
                    colMan.SetBusinessesTimestamps(newData.businessesCollectTimestamps);
                } else {
                    // Without the clock check, the collect timestamps are replaced by ten zero
                    // ticks.
                    colMan.SetBusinessesTimestamps(new long[10]);
                }

                levelUpSets.Set = (Businesses.LevelUpSetsHandler.LevelUpSet)newData.levelUpSets;

                soundHandler.LoadVolumes(newData.MusicVolume, newData.SfxVolume);

                // daily reward
                if (checkMachineClock) {
                    // A new day found here forces the caller to save.
                    forceDailyReset = checkDailyReward(newData, false);
                }

                colMan.SetPioneersEffectiveness(pionMan.GetPioneersEffectiveness());

                // only check for bonuses if the player isn't a charlatan!
                if (offlineProfitHandler.Window.IsVisible) {
                    offlineProfitHandler.Window.Hide();
                }

                // Offline profit is credited only with the clock check and a positive away time.
                // Crediting any profit forces a save.
                if (checkMachineClock && timeAway.TotalSeconds > 0) {
                    var activeBonuses = getActiveBonuses(progressData);

                    if (showOfflineProfits(newData.lastSaveTs, newData.businessesCollectTimestamps, bonuses, activeBonuses, true)) {
                        forceDailyReset = true;
                    }
                }

                calculateBoughtBoosters();
            }

            moneyHandler.CanSpend = true;
            // The pioneers recheck their state before spending is allowed again.
            pionMan.ForceCheck();
            pionMan.CanSpend = true;
            shopMan.CanSpend = true;

            colMan.IsBonusPopUpActive = true;

            Belritia.Analytics.FirebaseAnalyticsAdapter.Instance.CanLog = true;

            // allow to save data
            isSaveFileUnlocked = true;

            // Listeners refresh with the daily purchases restored above.
            if (UpdatePatentDailyPurchasesEvent != null) {
                UpdatePatentDailyPurchasesEvent();
            }

            // send network requests
            if (checkMachineClock) {
                // Logs in only when the clock check ran, so reset-snapshot loads do not contact
                // the server.
                requestLogIn();
            }
            // update/ check all unlocks
            heroicDeedMan.CheckIfHasUnlocked();

            return forceDailyReset;
        }

        /// <summary>
        /// Parses the snapshot stored under the key and loads it, with the clock check for every
        /// key except the reset key. Parsing happens outside the try, so a parse error reaches the
        /// caller. When no key exists, defaults are set up and it returns false. The score handler
        /// is initialised in both cases.
        /// </summary>
        public bool LoadFile(string filename) {
            if (checkFileExists(filename)) {
                string json = ObscuredPrefs.GetString(filename);

                JObject jObject = JObject.Parse(json);
                progressData = new ProgressDataHandler(jObject);

                bool save = false;
                try {
                    save = loadState(progressData, filename != LAST_RESET);
                    // A load without an exception clears the error lock, so saving works again.
                    lockSaveForError = false;
                } catch (System.Exception except) {
                    Debug.LogError("Something went wrong: " + except.Message + ", callstack: " + except.StackTrace);
                    registerError(except.Message, except.StackTrace);
                    // The error pop-up locks saving, so the defaults set here are not written.
                    initialiseGameState();
                    save = false;
                }

                // The snapshot is written back only when loadState reports a new day or offline
                // profit.
                if (save) {
                    saveState(filename);
                }

                //first time checker for offlineprofit
                if (!PlayerPrefs.HasKey("firstTimer")) {
                    offlineProfitHandler.Show();
                }

                scoreHandler.Initialise(netReqs.RequestsScore);
                return true;
            } else {
                initialiseGameState();
                scoreHandler.Initialise(netReqs.RequestsScore);
                return false;
            }
        }

        /// <summary>
        /// Shows a pop-up with neither button and with click and keyboard closing disabled, then
        /// locks saving until a later load succeeds.
        /// </summary>
        void registerError(string message, string stacktrace) {
            PopUp.PopUpHandler handler = PopUp.PopUpManager.Instance.ShowPopUp(() => hidePopUp(), "Oopsy daisy!!!", "The game has run into a bag of nails!!!\nMeanin' an ERROR has occurred while loading your progress. An error log has been sent to our servers. In case our next app update doesn't fix the issue please contact us at support@game-studio.example.\nThank you for your patience!");
            PopUp.PopUpManager.Instance.HideYesButton();
            PopUp.PopUpManager.Instance.HideNoButton();
            handler.DisableClickOnFade();
            handler.DisableKeyboardInput();

            lockSaveForError = true;
        }

        /// <summary>
        /// Used for a missing save and after a failed load. It unlocks saving, writes the default
        /// snapshot (unless locked), logs in, marks the first run for the offline window, starts
        /// the starter pack at step 0 and checks the daily reward.
        /// </summary>
        void initialiseGameState() {
            // this is only here to set defaults
            isSaveFileUnlocked = true;
            saveState(getFileName(LAST_SAVE));

            requestLogIn();

            PlayerPrefs.DeleteKey("firstTimer");
            offlineProfitHandler.Show();

            starterPackMan.SetUp(0, 0);

            checkDailyReward(progressData, false);
        }

        void revertToLastReset() {
            // Closes the open pop-up before reverting.
            PopUp.PopUpManager.Instance.ClosePopUp();
            revertToLastResetNoButton();
        }

        /// <summary>
        /// Clears isCheat first so that loading and saving the reset snapshot can run. The snapshot
        /// loads without the clock check and is written back under the same key.
        /// </summary>
        void revertToLastResetNoButton() {
            // otherwise the autosave stops from saving everything
            isCheat = false;
            LoadFile(getFileName(LAST_RESET));
            saveState(getFileName(LAST_RESET));
        }

        /// <summary>
        /// Copies live state from the managers and handlers into the snapshot. Daily reward fields,
        /// card booster counters, style and platform are written elsewhere directly. The return
        /// value repeats the guard, so callers know whether the snapshot is current.
        /// </summary>
        bool updateProgress() { // returns true if the progress was updated, false if it ain't cuz of cheating
            if (isSaveFileUnlocked && !isCheat) {
                Cards.CardsManager cardMan = ((Cards.CardsManager)managers[cardIndex]);
                Businesses.BusinessesManager colMan = GetCollectorsManager();
                Pioneers.PioneersManager pionMan = ((Pioneers.PioneersManager)managers[pioneersIndex]);
                ScriptManagers.ShopManager shopMan = ((ScriptManagers.ShopManager)managers[shopIndex]);
                bool[] outlawsBought = ((Outlaws.OutlawsManager)managers[outlawsIndex]).ListBought;
                bool[] cashUpgradesBought = ((Upgrades.UpgradesManager)managers[upgradesIndex]).GetListBought(Upgrades.UpgradesManager.Tabs.Cash);
                bool[] investorUpgradesBought = ((Upgrades.UpgradesManager)managers[upgradesIndex]).GetListBought(Upgrades.UpgradesManager.Tabs.Investor);

                progressData.resets = resetsCount;
                progressData.cash = moneyHandler.Cash.Amount;
                progressData.cityProfits = moneyHandler.CityProfits;
                progressData.areaProfits = moneyHandler.AreaProfits;
                progressData.lifetimeProfits = moneyHandler.LifetimeProfits.Amount;
                progressData.pioneers = pionMan.CurrentData.CurrentPioneers.Amount;
                progressData.pioneersSacrificed = pionMan.CurrentData.SacrificedPioneers.Amount;
                progressData.pioneersCurrentSacrificed = pionMan.CurrentData.CurrentSacrificedPioneers.Amount;
                progressData.gold = shopMan.CurrentGold;
                progressData.GoldSpent = shopMan.TotalSpentGold;
                progressData.GoldGained = shopMan.TotalBoughtGold;
                progressData.SetBusinessesLevels(colMan.GetBusinessesPaidLevels());
                progressData.SetCollectorsTimestamps(colMan.GetCollectTimestamps());
                progressData.SetManagers(outlawsBought);
                progressData.SetCashManagers(cashUpgradesBought);
                progressData.SetInvestorUpgrades(investorUpgradesBought);

                // booster data
                progressData.AdsData = adsHandler.Data;

                // trophy data
                progressData.AchievementsProgress = Achievements.AchievementsManager.Instance.Achievements;
                progressData.AchievementsHelper = Achievements.AchievementsManager.Instance.AchievementsHelper;

                // copy profit booster
                progressData.ProfitBooster = profitBooster.Data;

                progressData.TutorialsCompleted = tutsMan.GetTutorialsDone();

                progressData.levelUpSets = (int)levelUpSets.Set;

                progressData.MusicVolume = settingsCon.GetMusicVolume();
                progressData.SfxVolume = settingsCon.GetSfxVolume();

                // cities and pioneers data
                progressData.cityIndex = pionMan.CurrentData.CityIndex;
                progressData.pioneersTarget = pionMan.CurrentData.TargetPioneers.Amount;
                progressData.supporters = pionMan.CurrentData.Settlers.Amount;
                progressData.SetCitySupporters(pionMan.CurrentData.CitiesSettlers);

                // cards data
                progressData.SetCardAmounts(cardMan.CardAmounts);

                progressData.CardAdsChancesIndex = cardAdMan.ActiveChancesIndex;
                progressData.CardAdsKept = cardAdMan.CardsKept;
                progressData.CardAdsTimestamp = cardsAdBtnHandler.WatchAdsUntilTs;
                progressData.CardAdsAdsShown = cardsAdBtnHandler.ClaimedCards;

                progressData.DailyPurchases = Cards.ShopPack.DailyPurchases;

                progressData.StarterPackStep = starterPackMan.Step;
                progressData.EndPackOfferTs = starterPackMan.EndShowOfferTs;
            }

            return isSaveFileUnlocked && !isCheat;
        }

        /// <summary>
        /// Writes only when saving is unlocked, no clock problem is flagged and no load error
        /// locked saving. The snapshot is refreshed just before it is serialised.
        /// </summary>
        void saveState(string filename) {
            if (isSaveFileUnlocked && !isCheat && !lockSaveForError) {
                updateProgress();

                ObscuredPrefs.SetString(filename, progressData.ToJsonStr());
            }
        }

        // reset related
        public void RequestGoldReset() {
            // The reset cost is looked up for the next city index. Without enough gold, a pop-up
            // offers the shop.
            Pioneers.PioneersManager pionMan = this.managers[pioneersIndex] as Pioneers.PioneersManager;
            if (moneyHandler.GetGoldAvailable() >= GameProgressStatics.GetGoldCostOfReset(pionMan.CurrentData.CityIndex + 1)) {
                requestReset(true);
            } else {
                PopUp.PopUpManager.Instance.ShowPopUp(() => { openShop(); }, "Not enough gold!", "You do not have enough gold. Would you like to visit the shop to get some?");
            }
        }

        void openShop() {
            // Closes the pop-up, opens the shop and hides the pioneers map.
            PopUp.PopUpManager.Instance.ClosePopUp();
            GetShopManager().OpenShop();
            (this.managers[pioneersIndex] as Pioneers.PioneersManager).HideMap();
        }

        public void RequestFreeReset() {
            // Asks the server for a reset without gold.
            requestReset(false);
        }

        /// <summary>
        /// Server-triggered save: local first, then an unforced cloud upload.
        /// </summary>
        public void onUpdateGame() {
            saveState(getFileName(LAST_SAVE));

            saveToCloud(false);
            Debug.Log("game saved to cloud!");
        }

        /// <summary>
        /// When the server asks for a sync, every window closes unless the clock warning is open.
        /// The sync panel then compares with the server's latest save.
        /// </summary>
        void onPromptSyncResponse(JObject response) {
            if (response["promptSync"] != null) {
                if (!showCheatPopUp)
                    WindowHandlerBase.HideAll();

                handlePromptSync(response["latestSave"].ToString());
            }
        }

        void onCheckProgress() {
            // Refreshes and sends the progress for a server check. The purchase proceeds only when
            // the response carries no promptSync.
            updateProgress();
            netReqs.RequestsPlayer.CheckUserProgress((JObject response) => {
                if (response["promptSync"] != null) {
                    // prompt sync will be handled at request reset in SendRequest
                } else {
                    iapManager.ProceedBuyingItem();
                }
            }, progressData.ToJsonStr());
        }

        /// <summary>
        /// Sends the refreshed progress and current city to the server. The response is handled in
        /// order: clock mismatch, sync prompt, unavailable map, otherwise the reset. Gold is spent
        /// only on success, at the same cost checked in RequestGoldReset.
        /// </summary>
        void requestReset(bool withGold) {
            updateProgress();
            Pioneers.PioneersManager pionMan = this.managers[pioneersIndex] as Pioneers.PioneersManager;
            netReqs.RequestsPlayer.Reset((JObject response) => {
                if (response["promptIncompatibleDates"] != null) {
                    PopUp.PopUpManager.Instance.ShowPopUp(() => closePopUp(), () => closePopUp(), "It seems that the time of your device has been modified externally. Please make sure that your device's system clock is set correctly.");
                    PopUp.PopUpManager.Instance.HideYesButton();
                    PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                } else if (response["promptSync"] != null) {
                    handlePromptSync(response["latestSave"].ToString());
                } else if (response["mapNotAvailable"] != null) {
                    PopUp.PopUpManager.Instance.ShowPopUp("You are one fast pioneer! Unfortunately, this map is not yet available.");
                    PopUp.PopUpManager.Instance.HideYesButton();
                    PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                } else {
                    // The new asset version is stored before the reset, so later bundle loads use
                    // it.
                    PlayerPrefs.SetInt(ASSET_BUNDLE_VERSION_PREF, response["cardsThumbVersion"].ToObject<int>());

                    if (withGold) {
                        this.GetShopManager().UseUpGold(GameProgressStatics.GetGoldCostOfReset(pionMan.CurrentData.CityIndex + 1));
                    }

                    if (response["child_resets"] != null) {
                        int childrenResets = response["child_resets"].ToObject<int>();
                        if (childrenResets > 0) {
                            // For example, 2 child resets grant 40 gold. The pop-up is kept in
                            // resetPopUpWindow, so claimResetCards waits until it is hidden.
                            int childGold = childrenResets * GOLD_PER_FAMILY_RESET;
                            ((ScriptManagers.ShopManager)managers[shopIndex]).GrantFreeGold(childGold);
                            resetPopUpWindow = PopUp.PopUpManager.Instance.ShowPopUp(() => closePopUp(), "You earned " + childGold + " gold from your adopted children.").GetComponent<WindowHandlerBase>();
                            PopUp.PopUpManager.Instance.HideNoButton();
                            PopUp.PopUpManager.Instance.ChangeYesButtonText("OK!");
                        }
                    }

                    // The new map data is stored before resetGame recalculates the areas.
                    GameDataHandler.Instance.SetMapNCities(response["map"]);
                    GameDataHandler.Instance.SaveState();

                    resetGame(withGold);
                }
            }, progressData.ToJsonStr(), pionMan.CurrentData.CityIndex);
        }

        /// <summary>
        /// Parses the server's latest save into tempProgressData and opens the sync panel to
        /// compare it with the local snapshot.
        /// </summary>
        void handlePromptSync(string latestSave) {
            JObject jsonCloud = JObject.Parse(latestSave);
            tempProgressData = new ProgressDataHandler(jsonCloud);
            syncPanel.UpdateSyncStatuses(progressData, tempProgressData);
            syncPanel.GetComponent<WindowHandlerBase>().Show();
        }

        void closePopUp() {
            // Closes the pop-up and tells the sound handler.
            PopUp.PopUpManager.Instance.ClosePopUp();
            soundHandler.ClosedPopUps();
        }

        /// <summary>
        /// Converts each child of the news token into NewsContent and stores the array on
        /// GameDataHandler.
        /// </summary>
        void newsJsonToContent(JToken newsObject) {
            JToken[] newsObjs = newsObject.Children().ToArray();
            Profile.NewsContent[] content = new Profile.NewsContent[newsObjs.Length];

            for (int i = 0; i < content.Length; ++i) {
                content[i] = (newsObjs[i]).ToObject<Profile.NewsContent>();
            }

            GameDataHandler.Instance.News = content;
        }

        void requestLogIn() {
            // happens OnLoad, OnResume and when the date changes (the game isn't necessarily quit)
            if (Application.internetReachability != NetworkReachability.NotReachable) {
                // The daily flag is set before the response arrives, so a failed login is not
                // retried until resetDay or the next Awake.
                if (!requestedLogInToday) {
                    checkCheat(progressData.lastSaveTs);
                    requestedLogInToday = true;

                    // The response refreshes news, map names, card paths, family size and the
                    // asset version. Pioneer supporters are created for maps times 15, so 4 maps
                    // give 60. A forceLoad snapshot replaces local progress; otherwise local
                    // progress is uploaded without force.
                    netReqs.RequestsPlayer.Login((JObject response) => {
                        newsJsonToContent(response["news"]);
                        ((ScriptManagers.ProfileManager)managers[profileIndex]).UpdateNews(GameDataHandler.Instance.News);
                        GameDataHandler.Instance.SetMapNames(response["maps"].Children().ToArray());
                        GameDataHandler.Instance.SetCardPaths(response["cards"]);
                        Debug.Log("Family Size : " + response["familySize"]);
                        progressData.familySize = int.Parse(response["familySize"].ToString());
                        PlayerPrefs.SetInt(ASSET_BUNDLE_VERSION_PREF, response["cardsThumbVersion"].ToObject<int>());
                        GameDataHandler.Instance.SaveState();
                        ((Pioneers.PioneersManager)managers[pioneersIndex]).CreateCitiesSupporters(GameDataHandler.Instance.GetMapsLength() * 15);

                        if (response["forceLoad"] != null) {
                            Debug.Log("Forcing load");
                            string jsonData = (response["forceLoad"]).ToString();
                            JObject json = JObject.Parse(jsonData);
                            // The forced snapshot loads with the clock check, and a failure is
                            // handled like a failed file load.
                            progressData = new ProgressDataHandler(json);
                            try {
                                loadState(progressData, true);
                                lockSaveForError = false;
                            } catch (System.Exception except) {
                                Debug.LogError("Something went wrong: " + except.Message + ", callstack: " + except.StackTrace);
                                registerError(except.Message, except.StackTrace);
                                initialiseGameState();
                            }
                        } else {
                            saveToCloud(false);
                        }
                    });
                }
            } else {
                ((ScriptManagers.ProfileManager)managers[profileIndex]).UpdateNews(GameDataHandler.Instance.News);
            }
        }

        /// <summary>
        /// Does nothing while offline, so the collect handler stays subscribed. The server decides
        /// the streak, and the slot is (count - 1) modulo the slots, so count 8 with 7 slots gives
        /// slot 0. On failure the collect button is enabled again. The collect handler is removed
        /// in both branches.
        /// </summary>
        void requestCollect(DailyCheckIn.DailyCheckInReward reward) {
            if (Application.internetReachability != NetworkReachability.NotReachable) {
                netReqs.RequestsPlayer.Collect((JObject response) => {
                    if (response["continuousLogin"].ToObject<bool>()) {
                        int consecutiveLogInDays = response["continuousLoginCount"].ToObject<int>();
                        int rewardIndex = (consecutiveLogInDays - 1) % dailyRewardsWindowHandler.GetRewardsMaxDays();
                        dailyRewardsWindowHandler.CollectReward(consecutiveLogInDays - 1);
                        DailyCheckIn.DailyCheckInReward collected = dailyRewardsWindowHandler.GetReward(rewardIndex);
                        grantDailyReward(collected, consecutiveLogInDays);
                    } else {
                        dailyRewardsWindowHandler.EnableCollectButton();
                        PopUp.PopUpManager.Instance.ShowPopUp(() => hidePopUp(), "There was a problem with the daily log in reward.");
                        PopUp.PopUpManager.Instance.HideYesButton();
                        PopUp.PopUpManager.Instance.ChangeNoButtonText("OK!");
                    }
                    dailyRewardsWindowHandler.CollectEvent -= onCollectDailyReward;
                });
            }
        }

        void hidePopUp() {
            // Closes the pop-up without notifying the sound handler, unlike closePopUp.
            PopUp.PopUpManager.Instance.ClosePopUp();
        }
    }
}
