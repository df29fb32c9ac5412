using System;
using System.Collections.Generic;
using Achievements;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using WildWestSaga.ScriptManagers;
using WildWestSaga.Upgrades.ItemTypes;

namespace WildWestSaga.Businesses
{
    /// <summary>
    /// The ten business slots of the current area, their values from the data assets, and every
    /// multiplier on their profits: pioneers, the ad, piano and sack bonuses, cards, cash and
    /// pioneer upgrades and the unlock levels.
    /// </summary>
    public class BusinessesManager : ManagerBase
    {
        #region Events

        public delegate void Action();

        /// <summary>
        /// Raised when a business (or all of them together) passes an unlock level.
        /// </summary>
        public event Action UpdatedLevelBonusesEvent;

        #endregion

        #region Fields

        /// <summary>
        /// Each card owned raises every profit by this fraction.
        /// </summary>
        private const double CARD_PROFIT_BONUS = 0.01;

        public BeltHandler beltHandler;

        [SerializeField]
        private BusinessHandler[] businesses;
        [SerializeField]
        private AllBusinessesBaseValues baseValues;
        [SerializeField]
        private AllAreaBusinesses areaBusinesses;
        [SerializeField]
        private AllAreasBusinessesUnlocks areasUnlocks;
        [SerializeField]
        private Cards.CardsManager cardsManager;
        [SerializeField]
        private ResetButtonHandler resetButton;

        private int area;
        private double pioneersEffectiveness = 1;
        private float adsMultiplier = 1;
        private float profitBoosterMultiplier = 1;
        private int randomBonusMultiplier = 1;
        private List<CashUpgrade> cashUpgrades = new List<CashUpgrade>();
        private List<InvestorUpgrade> pioneerUpgrades = new List<InvestorUpgrade>();
        private int levelBonusesReached;

        #endregion

        /// <summary>
        /// While false (during a load) a passed unlock level is not announced.
        /// </summary>
        public bool IsBonusPopUpActive { get; set; } = true;

        internal MoneyHandler Money
        {
            get { return moneyHandler; }
        }

        #region ManagerBase

        public override void Initialise()
        {
            for (int i = 0; i < businesses.Length; ++i)
            {
                businesses[i].Initialise(this);
                businesses[i].LevelUpEvent += onLevelUp;
            }
            SetCollectorAreas(0);
            resetLevels();
        }

        /// <summary>
        /// Back to the start of a town: the first business at level 1, the others locked. A reset
        /// with gold keeps the applied upgrades.
        /// </summary>
        public override void Reset(bool withGold)
        {
            if (!withGold)
            {
                cashUpgrades.Clear();
                pioneerUpgrades.Clear();
            }
            resetLevels();
            resetButton.CheckIfAllUnlocked();
        }

        #endregion

        #region Area

        public void SetCollectorAreas(int newArea)
        {
            area = newArea;
            int[] ids = GetAreaBusinessIds(area);
            for (int i = 0; i < businesses.Length; ++i)
            {
                businesses[i].SetBaseValues(baseValues.BaseValues[ids[i]]);
            }
            CalculateCostsAndProfits();
        }

        public int[] GetAreaBusinessIds(int areaIndex)
        {
            return areaBusinesses.Areas[areaIndex].BusinessesIds;
        }

        public string[] GetAllBusinessNames()
        {
            string[] names = new string[baseValues.BaseValues.Length];
            for (int i = 0; i < names.Length; ++i)
            {
                names[i] = baseValues.BaseValues[i].BusinessName;
            }
            return names;
        }

        public AllAreaBusinesses GetBusinessToAllAreas()
        {
            return areaBusinesses;
        }

        public BusinessHandler GetBusinessHandler(int slot)
        {
            return businesses[slot];
        }

        #endregion

        #region Saving and loading

        public int[] GetBusinessesPaidLevels()
        {
            int[] levels = new int[businesses.Length];
            for (int i = 0; i < levels.Length; ++i)
            {
                levels[i] = businesses[i].PaidLevel;
            }
            return levels;
        }

        public void SetBusinessesLevels(int[] levels)
        {
            for (int i = 0; i < businesses.Length; ++i)
            {
                businesses[i].SetPaidLevel(levels[i]);
            }
            CalculateCostsAndProfits();
            resetButton.CheckIfAllUnlocked();
        }

        public long[] GetCollectTimestamps()
        {
            long[] timestamps = new long[businesses.Length];
            for (int i = 0; i < timestamps.Length; ++i)
            {
                timestamps[i] = businesses[i].CollectTimestamp;
            }
            return timestamps;
        }

        public void SetBusinessesTimestamps(long[] timestamps)
        {
            for (int i = 0; i < businesses.Length; ++i)
            {
                businesses[i].SetCollectTimestamp(timestamps[i]);
            }
        }

        #endregion

        #region Multipliers

        public void SetPioneersEffectiveness(double effectiveness)
        {
            pioneersEffectiveness = effectiveness;
            CalculateCostsAndProfits();
        }

        public void SetAdsMultiplier(float multiplier)
        {
            adsMultiplier = multiplier;
            CalculateCostsAndProfits();
        }

        public void SetProfitBoosterMultiplier(float multiplier)
        {
            profitBoosterMultiplier = multiplier;
            CalculateCostsAndProfits();
        }

        public void SetRandomBonusMultiplier(int multiplier)
        {
            randomBonusMultiplier = multiplier;
            CalculateCostsAndProfits();
        }

        public void AddCashUpgrade(CashUpgrade upgrade)
        {
            cashUpgrades.Add(upgrade);
            CalculateCostsAndProfits();
        }

        public void AddPioneerUpgrade(InvestorUpgrade upgrade)
        {
            pioneerUpgrades.Add(upgrade);
            CalculateCostsAndProfits();
        }

        /// <summary>
        /// Applies every multiplier to the businesses, counts the unlock levels passed and raises
        /// UpdatedLevelBonusesEvent when that count grew.
        /// </summary>
        public void CalculateCostsAndProfits()
        {
            int count = businesses.Length;
            double cards = 0;
            foreach (int amount in cardsManager.CardAmounts)
            {
                cards += amount;
            }
            double common = pioneersEffectiveness * adsMultiplier * profitBoosterMultiplier * randomBonusMultiplier * (1 + cards * CARD_PROFIT_BONUS);
            double[] multipliers = new double[count];
            double[] dividers = new double[count];
            int[] extraLevels = new int[count];
            for (int i = 0; i < count; ++i)
            {
                multipliers[i] = common;
                dividers[i] = 1;
            }
            foreach (CashUpgrade upgrade in cashUpgrades)
            {
                for (int i = 0; i < count; ++i)
                {
                    if (upgrade.BusinessIndex == -1 || upgrade.BusinessIndex == i)
                    {
                        switch (upgrade.UType)
                        {
                            case UpgradeType.Profit_Increase:
                                multipliers[i] *= upgrade.Value;
                                break;
                            case UpgradeType.Time_Reduce:
                                dividers[i] *= upgrade.Value;
                                break;
                            case UpgradeType.Levels_Increase:
                                extraLevels[i] += (int)upgrade.Value;
                                break;
                        }
                    }
                }
            }
            foreach (InvestorUpgrade upgrade in pioneerUpgrades)
            {
                for (int i = 0; i < count; ++i)
                {
                    if (upgrade.BusinessIndex == -1 || upgrade.BusinessIndex == i)
                    {
                        switch (upgrade.IUType)
                        {
                            case InvestorUpgradeType.Profit_Multiplier:
                                multipliers[i] *= upgrade.Value;
                                break;
                            case InvestorUpgradeType.Extra_Shops:
                                extraLevels[i] += (int)upgrade.Value;
                                break;
                        }
                    }
                }
            }

            // Unlock levels: one entry per business, then the entry for all businesses, which
            // counts the lowest level among them.
            CollectorLevelBonuses[] unlocks = areasUnlocks.BusinessesUnlocks[area].BusinessesUnlocks;
            int reached = 0;
            int lowestLevel = int.MaxValue;
            bool anyManaged = false;
            for (int i = 0; i < count; ++i)
            {
                int level = businesses[i].Unlocked ? businesses[i].PaidLevel + extraLevels[i] : 0;
                multipliers[i] *= levelBonus(unlocks[i], level, ref reached);
                lowestLevel = Math.Min(lowestLevel, level);
                anyManaged |= businesses[i].Managed;
            }
            double allBonus = levelBonus(unlocks[count], lowestLevel, ref reached);
            for (int i = 0; i < count; ++i)
            {
                businesses[i].SetModifiers(multipliers[i] * allBonus, dividers[i], extraLevels[i]);
            }

            bool passed = reached > levelBonusesReached;
            levelBonusesReached = reached;
            if (passed)
            {
                if (IsBonusPopUpActive)
                {
                    Debug.Log("Unlock level reached: profits raised!");
                }
                if (UpdatedLevelBonusesEvent != null)
                {
                    UpdatedLevelBonusesEvent();
                }
            }
            beltHandler.updateBeltUI(anyManaged);
        }

        /// <summary>
        /// [0] is the number of unlock levels in the area, [1] the number passed.
        /// </summary>
        public int[] GetLevelBonusesCount()
        {
            int total = 0;
            foreach (CollectorLevelBonuses unlocks in areasUnlocks.BusinessesUnlocks[area].BusinessesUnlocks)
            {
                total += unlocks.Levels.Length;
            }
            return new int[] { total, levelBonusesReached };
        }

        #endregion

        #region Profits

        /// <summary>
        /// Profit per second of every unlocked business, collected or not.
        /// </summary>
        public double GetProfitsPerSecond()
        {
            double profit = 0;
            foreach (BusinessHandler business in businesses)
            {
                profit += business.ProfitPerCycle / business.CycleSeconds;
            }
            return profit;
        }

        /// <summary>
        /// Profit of the whole cycles that fit in the given seconds, of every unlocked business or
        /// only of those that run by themselves.
        /// </summary>
        public double GetProfitAmountForDuration(bool onlyManaged, int seconds)
        {
            double profit = 0;
            foreach (BusinessHandler business in businesses)
            {
                if (!onlyManaged || business.Managed)
                {
                    profit += business.ProfitPerCycle * Math.Floor(seconds / business.CycleSeconds);
                }
            }
            return profit;
        }

        /// <summary>
        /// Profit of the businesses that run by themselves over the duration from fromTs: each
        /// whole cycle (from the business's collect timestamp) pays at the multiplier of the time
        /// it ends. The current profits hold the bonuses applied to them (a sack boost that ended
        /// while paused too), so they are divided out; a source with pools then counts only its
        /// pools still running (the highest one), a source without pools keeps its active value.
        /// </summary>
        public double CalculateOfflineProfits(TimeSpan duration, long fromTs, long[] collectTimestamps, List<TimestampBonus> bonuses, Dictionary<string, float> activeBonuses)
        {
            long endTs = fromTs + duration.Ticks;
            double activeMultiplier = adsMultiplier * profitBoosterMultiplier * randomBonusMultiplier;
            List<long> bounds = new List<long> { endTs };
            foreach (TimestampBonus bonus in bonuses)
            {
                if (bonus.EndTs > fromTs && bonus.EndTs < endTs)
                {
                    bounds.Add(bonus.EndTs);
                }
            }
            bounds.Sort();

            double profit = 0;
            long from = fromTs;
            foreach (long to in bounds)
            {
                double multiplier = multiplierAt(to, bonuses, activeBonuses) / activeMultiplier;
                for (int i = 0; i < businesses.Length; ++i)
                {
                    BusinessHandler business = businesses[i];
                    if (business.Managed && business.Unlocked)
                    {
                        long cycles = cyclesUntil(to, collectTimestamps[i], business.CycleTicks) - cyclesUntil(from, collectTimestamps[i], business.CycleTicks);
                        profit += cycles * business.ProfitPerCycle * multiplier;
                    }
                }
                from = to;
            }
            return profit;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Feeds the deeds: the cash spent, an unlock (the levels bought are all the business has)
        /// and the level of the business id that the slot holds in this area.
        /// </summary>
        private void onLevelUp(BusinessHandler self, int count, ObscuredDouble amount)
        {
            CalculateCostsAndProfits();
            AchievementsManager deeds = AchievementsManager.Instance;
            deeds.GetAchievement(AchievementIds.Businesses_Net_Worth).AddProgress(amount);
            if (self.PaidLevel == count)
            {
                deeds.GetAchievement(AchievementIds.Businessman).IncrementByOne();
            }
            int businessId = GetAreaBusinessIds(area)[Array.IndexOf(businesses, self)];
            deeds.GetAchievement(AchievementIds.Business_0_Tycoon + businessId).SetProgress(self.Level);
        }

        private void resetLevels()
        {
            for (int i = 0; i < businesses.Length; ++i)
            {
                businesses[i].SetPaidLevel(i == 0 ? 1 : 0);
            }
            levelBonusesReached = 0;
            CalculateCostsAndProfits();
        }

        private static double levelBonus(CollectorLevelBonuses unlocks, int level, ref int reached)
        {
            double multiplier = 1;
            for (int i = 0; i < unlocks.Levels.Length && unlocks.Levels[i] <= level; ++i)
            {
                multiplier *= unlocks.Multipliers[i];
                ++reached;
            }
            return multiplier;
        }

        private static long cyclesUntil(long ts, long start, long cycle)
        {
            return ts > start ? (ts - start) / cycle : 0;
        }

        private static double multiplierAt(long ts, List<TimestampBonus> bonuses, Dictionary<string, float> activeBonuses)
        {
            Dictionary<string, double> bySource = new Dictionary<string, double>();
            foreach (KeyValuePair<string, float> active in activeBonuses)
            {
                bySource[active.Key] = active.Value;
            }
            foreach (TimestampBonus bonus in bonuses)
            {
                bySource[bonus.Source] = 1;
            }
            foreach (TimestampBonus bonus in bonuses)
            {
                if (bonus.EndTs >= ts && bonus.Multiplier > bySource[bonus.Source])
                {
                    bySource[bonus.Source] = bonus.Multiplier;
                }
            }
            double multiplier = 1;
            foreach (double value in bySource.Values)
            {
                multiplier *= value;
            }
            return multiplier;
        }

        #endregion
    }
}
