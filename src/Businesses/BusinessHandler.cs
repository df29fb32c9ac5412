using System;
using Achievements;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Businesses
{
    /// <summary>
    /// One business slot of the area. A cycle starts at the collect timestamp; once it has run,
    /// the player collects its profit, which starts the next cycle. With its manager hired the
    /// business collects by itself at the end of every cycle.
    /// </summary>
    public class BusinessHandler : MonoBehaviour
    {
        #region Events

        /// <summary>
        /// count is the number of levels bought and amount the cash paid. Unlocking always buys a
        /// single level, so a count of 1 is the unlock level-up.
        /// </summary>
        public delegate void LevelUpAction(BusinessHandler self, int count, ObscuredDouble amount);
        public event LevelUpAction LevelUpEvent;

        #endregion

        #region Fields

        [SerializeField]
        private LevelUpSetsHandler levelUpSets;
        [SerializeField]
        private Text nameText;
        [SerializeField]
        private Text levelText;
        [SerializeField]
        private Text costText;
        [SerializeField]
        private Text profitText;
        [SerializeField]
        private Image progressImg;

        private BusinessesManager manager;
        private CollectorBaseValues baseValues;
        private int paidLevel;
        private int extraLevels;
        private double profitMultiplier = 1;
        private double timeDivider = 1;
        private double costFactor = 1;
        private double timeFactor = 1;
        private bool managed;

        /// <summary>
        /// Set after a load and by a pause: the cycles run while the game was away are paid by
        /// the offline profits, so Update only moves the timestamp on.
        /// </summary>
        private bool catchUp;
        private bool paused;

        #endregion

        #region Properties

        public bool Unlocked
        {
            get { return paidLevel > 0; }
        }

        public int PaidLevel
        {
            get { return paidLevel; }
        }

        /// <summary>
        /// Bought levels plus the free levels of upgrades; free levels count once unlocked.
        /// </summary>
        public int Level
        {
            get { return Unlocked ? paidLevel + extraLevels : 0; }
        }

        public bool Managed
        {
            get { return managed; }
        }

        public long CollectTimestamp { get; private set; }

        public double CycleSeconds
        {
            get { return baseValues.CycleTime * timeFactor / timeDivider; }
        }

        public long CycleTicks
        {
            get { return (long)(CycleSeconds * TimeSpan.TicksPerSecond); }
        }

        public double ProfitPerCycle
        {
            get { return baseValues.BaseProfit * Level * profitMultiplier; }
        }

        public bool IsReady
        {
            get { return Unlocked && DateTime.UtcNow.Ticks - CollectTimestamp >= CycleTicks; }
        }

        #endregion

        #region MonoBehaviour functions

        void Update()
        {
            if (managed && Unlocked)
            {
                long cycles = (DateTime.UtcNow.Ticks - CollectTimestamp) / CycleTicks;
                if (cycles > 0)
                {
                    CollectTimestamp += cycles * CycleTicks;
                    if (!catchUp && !paused)
                    {
                        manager.Money.AddCash(cycles * ProfitPerCycle);
                    }
                }
            }
            catchUp = false;
            updateUI();
        }

        void OnApplicationPause(bool pause)
        {
            paused = pause;
            catchUp = true;
        }

        #endregion

        #region Buttons

        /// <summary>
        /// The collect button: pays a finished cycle and starts the next one.
        /// </summary>
        public void Collect()
        {
            if (IsReady && !managed)
            {
                manager.Money.AddCash(ProfitPerCycle);
                CollectTimestamp = DateTime.UtcNow.Ticks;
                AchievementsManager.Instance.GetAchievement(AchievementIds.Tap_Achievements).IncrementByOne();
            }
        }

        /// <summary>
        /// The level-up button: buys the levels of the chosen set (one level to unlock).
        /// </summary>
        public void LevelUp()
        {
            int count = levelsToBuy();
            double cost = GetCost(count);
            if (!manager.Money.SpendCash(cost))
            {
                return;
            }
            if (!Unlocked)
            {
                CollectTimestamp = DateTime.UtcNow.Ticks;
            }
            paidLevel += count;
            if (LevelUpEvent != null)
            {
                LevelUpEvent(this, count, cost);
            }
        }

        #endregion

        #region Other functions

        internal void Initialise(BusinessesManager owner)
        {
            manager = owner;
        }

        internal void SetBaseValues(CollectorBaseValues values)
        {
            baseValues = values;
            nameText.text = values.BusinessName;
        }

        internal void SetPaidLevel(int level)
        {
            paidLevel = level;
            CollectTimestamp = DateTime.UtcNow.Ticks;
        }

        /// <summary>
        /// A zero timestamp starts the cycle now.
        /// </summary>
        internal void SetCollectTimestamp(long ts)
        {
            CollectTimestamp = ts == 0 ? DateTime.UtcNow.Ticks : ts;
            catchUp = true;
        }

        internal void SetModifiers(double newProfitMultiplier, double newTimeDivider, int newExtraLevels)
        {
            profitMultiplier = newProfitMultiplier;
            timeDivider = newTimeDivider;
            extraLevels = newExtraLevels;
        }

        /// <summary>
        /// The Manager outlaw: the business collects by itself. A cycle already waiting is
        /// collected first.
        /// </summary>
        public void SetManaged(bool isManaged)
        {
            if (isManaged)
            {
                Collect();
            }
            managed = isManaged;
        }

        /// <summary>
        /// The Accountant and Discount outlaws: level-up costs times costFactor, cycle time times
        /// timeFactor. 1 and 1 is none.
        /// </summary>
        public void SetOutlawFactors(double newCostFactor, double newTimeFactor)
        {
            costFactor = newCostFactor;
            timeFactor = newTimeFactor;
        }

        /// <summary>
        /// Cost of the next count levels: a geometric series from the cost of the next level.
        /// </summary>
        public double GetCost(int count)
        {
            double growth = baseValues.CostGrowth;
            return baseValues.BaseCost * Math.Pow(growth, paidLevel) * (Math.Pow(growth, count) - 1) / (growth - 1) * costFactor;
        }

        private int levelsToBuy()
        {
            if (!Unlocked)
            {
                return 1;
            }
            switch (levelUpSets.Set)
            {
                case LevelUpSetsHandler.LevelUpSet.Ten:
                    return 10;
                case LevelUpSetsHandler.LevelUpSet.Hundred:
                    return 100;
                case LevelUpSetsHandler.LevelUpSet.Max:
                    double growth = baseValues.CostGrowth;
                    int affordable = (int)Math.Floor(Math.Log(1 + manager.Money.Cash.Amount * (growth - 1) / GetCost(1)) / Math.Log(growth));
                    return Math.Max(1, affordable);
                default:
                    return 1;
            }
        }

        private void updateUI()
        {
            levelText.text = "Lv " + Level;
            costText.text = "$ " + new InfiniteNumber(GetCost(levelsToBuy())).ToStringMinimal("n2");
            profitText.text = "$ " + new InfiniteNumber(ProfitPerCycle).ToStringMinimal("n2");
            progressImg.fillAmount = Unlocked ? Math.Min(1f, (float)(DateTime.UtcNow.Ticks - CollectTimestamp) / CycleTicks) : 0f;
        }

        #endregion
    }
}
