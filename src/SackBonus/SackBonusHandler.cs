using System;
using Achievements;
using UnityEngine;

namespace WildWestSaga.SackBonus
{
    /// <summary>
    /// The sack. A tap gives one random bonus: gold, x2 profits for ten minutes, or a tenth of
    /// the city profits. GameManager applies it by BonusType on BonusChangedEvent; the boost's
    /// end is undone here.
    /// </summary>
    public class SackBonusHandler : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action BonusChangedEvent;

        #endregion

        public enum RandomBonusType
        {
            Gold,
            Boost,
            Profits
        }

        private const int GOLD_AMOUNT = 2;
        private const int BOOST_MULTIPLIER = 2;
        private const int BOOST_SECONDS = 10 * 60;
        private const int PROFITS_DIVISOR = 10;

        private GameManager gameManager;

        public RandomBonusType BonusType { get; private set; }

        // gold amount for Gold, multiplier for Boost, divisor of the city profits for Profits
        public int BonusModifier { get; private set; }

        public float BoostBonusMultiplier { get; private set; } = 1;

        public long ActiveBonusEndTs { get; private set; }

        void Update()
        {
            if (BoostBonusMultiplier > 1 && ActiveBonusEndTs <= DateTime.UtcNow.Ticks)
            {
                BoostBonusMultiplier = 1;
                gameManager.GetCollectorsManager().SetRandomBonusMultiplier(1);
            }
        }

        public void RegisterGameManager(GameManager newGameManager)
        {
            gameManager = newGameManager;
        }

        /// <summary>
        /// The sack's tap.
        /// </summary>
        public void OpenSack()
        {
            AchievementsManager.Instance.GetAchievement(AchievementIds.Town_Marshal).IncrementByOne();
            BonusType = (RandomBonusType)UnityEngine.Random.Range(0, 3);
            switch (BonusType)
            {
                case RandomBonusType.Gold:
                    BonusModifier = GOLD_AMOUNT;
                    break;
                case RandomBonusType.Boost:
                    BonusModifier = BOOST_MULTIPLIER;
                    BoostBonusMultiplier = BOOST_MULTIPLIER;
                    ActiveBonusEndTs = DateTime.UtcNow.Ticks + BOOST_SECONDS * TimeSpan.TicksPerSecond;
                    break;
                case RandomBonusType.Profits:
                    BonusModifier = PROFITS_DIVISOR;
                    break;
            }

            if (BonusChangedEvent != null)
            {
                BonusChangedEvent();
            }
        }
    }
}
