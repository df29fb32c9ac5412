using Achievements;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.ScriptManagers
{
    /// <summary>
    /// The player's gold: bought, granted for free and spent. A town reset keeps it.
    /// </summary>
    public class ShopManager : ManagerBase
    {
        public delegate void Action();

        public event Action GoldBoughtEvent;

        [SerializeField]
        private WindowHandlerBase shopWindow;
        [SerializeField]
        private Text goldText;

        [Tooltip("Reference to the analytics to send data.")]
        [SerializeField]
        private Analytics.AnalyticsController analytics;

        public int CurrentGold { get; private set; }

        public int TotalSpentGold { get; private set; }

        public int TotalBoughtGold { get; private set; }

        /// <summary>
        /// False while a save is being loaded.
        /// </summary>
        public bool CanSpend { get; set; } = true;

        void Update()
        {
            // Redrawn every frame, so any gold change shows without an explicit refresh.
            goldText.text = CurrentGold.ToString("n0");
        }

        public void SetGold(int gold, int spent, int bought)
        {
            // Replaces all three values, as when loading a save; raises no event and adds no deed
            // progress.
            CurrentGold = gold;
            TotalSpentGold = spent;
            TotalBoughtGold = bought;
        }

        public void GrantFreeGold(int amount)
        {
            CurrentGold += amount;
            // Free gold counts for Treasury_Manager but not toward TotalBoughtGold; bought gold is
            // the reverse.
            AchievementsManager.Instance.GetAchievement(AchievementIds.Treasury_Manager).AddProgress(amount);
        }

        public void BoughtGold(int amount)
        {
            CurrentGold += amount;
            TotalBoughtGold += amount;
            if (GoldBoughtEvent != null)
            {
                // Raised only for bought gold.
                GoldBoughtEvent();
            }
        }

        public void UseUpGold(int amount)
        {
            CurrentGold -= amount;
            TotalSpentGold += amount;
            // Analytics gets the running total spent, not this amount.
            analytics.GoldSpent(TotalSpentGold);
        }

        public void OpenShop()
        {
            shopWindow.Show();
        }
    }
}
