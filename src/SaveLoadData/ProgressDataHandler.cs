using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using WildWestSaga.Ads;

namespace WildWestSaga.SaveLoadData
{
    /// <summary>
    /// The player's progress as it is saved locally and on the server. ToJsonStr writes every
    /// public field and the JSON constructor reads them back; a field that an older save lacks
    /// keeps the new-game value given here.
    /// </summary>
    [Serializable]
    public class ProgressDataHandler
    {
        #region Variables
        // player
        public string username = "-";
        public bool openedEditUsername;
        public string Platform = "mobile";
        public int familySize = 1;
        public int style = (int)Profile.Styles.Female;
        public int UpgradeTypeIndex;
        /// <summary>
        /// UTC ticks of the last save, stamped by ToJsonStr. A new game (or a save without it)
        /// counts as saved now, so it gets no offline profit.
        /// </summary>
        public long lastSaveTs = DateTime.UtcNow.Ticks;

        // money and gold
        public double cash;
        public double cityProfits;
        public double areaProfits;
        public double lifetimeProfits;
        public int gold;
        public int GoldSpent;
        public int GoldGained;

        // pioneers and cities
        public int resets;
        public double pioneers;
        public double pioneersClaim;
        public double pioneersSacrificed;
        public double pioneersCurrentSacrificed;
        public int cityIndex;
        public double pioneersTarget;
        public double supporters;
        public double[] citiesSupporters = new double[0];

        // businesses, outlaws and upgrades
        public int[] businessesLevels = new int[0];
        public long[] businessesCollectTimestamps = new long[0];
        public int levelUpSets;
        public bool[] managers = new bool[0];
        public bool[] cashUpgrades = new bool[0];
        public bool[] investorUpgrades = new bool[0];

        // boosters
        public AdsData AdsData = new AdsData();
        public ProfitBoosterData ProfitBooster = new ProfitBoosterData();
        public int boostHoursBought;

        // cards
        public int[] CardAmounts = new int[0];
        public int cardsbought;
        /// <summary>
        /// Cards bought today, one count per CardQualityType.
        /// </summary>
        public int[] DailyPurchases = new int[4];
        public long CardsClaimedTimestamp;
        /// <summary>
        /// Free cards kept, shown, and the level of the rarer free cards booster.
        /// </summary>
        public int CardBoosterGetAmount = 1;
        public int CardBoosterShowAmount = 3;
        public int CardBoosterFree;
        public int CardsResetEarnedBooster;
        public int CardAdsKept = 1;
        public int CardAdsChancesIndex;
        public long CardAdsTimestamp;
        public int CardAdsAdsShown;

        // daily rewards
        public long dailyRewardsLastLogIn = DateTime.UtcNow.Ticks;
        public int dailyRewardsDays;
        public bool dailyRewardsCollected;

        // heroic deeds, tutorials, starter pack and settings
        public Achievements.AchievementDataDouble[] AchievementsProgress;
        public Achievements.AchievementHelperData AchievementsHelper;
        public bool[] TutorialsCompleted = new bool[0];
        public int StarterPackStep;
        public long EndPackOfferTs;
        public float MusicVolume = 1f;
        public float SfxVolume = 1f;
        #endregion Variables

        #region Constructors
        public ProgressDataHandler()
        {
        }

        public ProgressDataHandler(JObject json)
        {
            JsonConvert.PopulateObject(json.ToString(), this);
        }
        #endregion Constructors

        #region PublicMethods
        public string ToJsonStr()
        {
            lastSaveTs = DateTime.UtcNow.Ticks;
            return JsonConvert.SerializeObject(this);
        }

        public void UpdateDailyRewardTimestamp(int consecutiveDays)
        {
            UpdateDailyRewardTimestamp(consecutiveDays, DateTime.UtcNow.Ticks);
        }

        public void UpdateDailyRewardTimestamp(int consecutiveDays, long lastLogInTs)
        {
            dailyRewardsDays = consecutiveDays;
            dailyRewardsLastLogIn = lastLogInTs;
        }

        public void SetBusinessesLevels(int[] levels)
        {
            businessesLevels = levels;
        }

        public void SetCollectorsTimestamps(long[] timestamps)
        {
            businessesCollectTimestamps = timestamps;
        }

        public void SetManagers(bool[] bought)
        {
            managers = bought;
        }

        public void SetCashManagers(bool[] bought)
        {
            cashUpgrades = bought;
        }

        public void SetInvestorUpgrades(bool[] bought)
        {
            investorUpgrades = bought;
        }

        public void SetCitySupporters(ObscuredDouble[] citySupporters)
        {
            citiesSupporters = Array.ConvertAll(citySupporters, supporters => (double)supporters);
        }

        public void SetCardAmounts(int[] amounts)
        {
            CardAmounts = amounts;
        }

        public void SetStyle(Profile.Styles newStyle)
        {
            style = (int)newStyle;
        }
        #endregion PublicMethods
    }
}
