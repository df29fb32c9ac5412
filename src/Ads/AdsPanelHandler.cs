using System;
using Achievements;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.AdsFramework;

namespace WildWestSaga.Ads
{
    /// <summary>
    /// The dancer. Each watched ad adds two hours of ad bonus. The bonus time is split into
    /// two-hour pools counted back from the expiry: x2 for the last pool, one more for each pool
    /// before it, up to MAX_AD_BONUS, as GameManager's offline bonuses count them.
    /// </summary>
    public class AdsPanelHandler : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action BonusChangedEvent;

        #endregion

        public const int MAX_AD_BONUS = 4;

        // One pool, and the bonus time one ad adds.
        private const long POOL_TICKS = 2 * TimeSpan.TicksPerHour;

        [SerializeField]
        private Text bonusText;

        public AdsData Data { get; set; } = new AdsData();

        public float AdBonus { get; private set; } = 1;

        public bool IsBonusActive
        {
            get { return AdBonus > 1; }
        }

        void Update()
        {
            CalculateAdBonus();
            long ticksLeft = Math.Max(Data.AdExpirationTs - DateTime.UtcNow.Ticks, 0);
            bonusText.text = "x" + AdBonus + " " + new TimeSpan(ticksLeft).ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// The ads cost no gold, so the shop is not kept.
        /// </summary>
        public void RegisterShopManager(ScriptManagers.ShopManager newShopManager)
        {
        }

        /// <summary>
        /// The current pool is the earliest one left, so the bonus is one more than the pools
        /// left (counting the current one), up to MAX_AD_BONUS; 1 when no bonus time is left.
        /// </summary>
        public void CalculateAdBonus()
        {
            long ticksLeft = Data.AdExpirationTs - DateTime.UtcNow.Ticks;
            float bonus = 1;
            if (ticksLeft > 0)
            {
                bonus = Math.Min(MAX_AD_BONUS, 1 + (ticksLeft + POOL_TICKS - 1) / POOL_TICKS);
            }

            if (bonus != AdBonus)
            {
                AdBonus = bonus;
                if (BonusChangedEvent != null)
                {
                    BonusChangedEvent();
                }
            }
        }

        public void AddBonusTicks(long ticks)
        {
            Data.AdExpirationTs = Math.Max(Data.AdExpirationTs, DateTime.UtcNow.Ticks) + ticks;
            CalculateAdBonus();
        }

        /// <summary>
        /// The panel's button: watch an ad for two more hours of bonus.
        /// </summary>
        public void WatchAd()
        {
            AdsFrameworkManagerAdapter.Instance.ShowRewardedAd(() => {
                AddBonusTicks(POOL_TICKS);
                AchievementsManager.Instance.GetAchievement(AchievementIds.Advertising).IncrementByOne();
            });
        }
    }
}
