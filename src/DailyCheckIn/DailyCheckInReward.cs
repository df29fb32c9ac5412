using System;

namespace WildWestSaga.DailyCheckIn
{
    /// <summary>
    /// One day's reward of the daily check-in.
    /// </summary>
    [Serializable]
    public class DailyCheckInReward
    {
        /// <summary>
        /// Consecutive days after which the streak starts again.
        /// </summary>
        public const int MAX_CONSECUTIVE_DAYS = 28;

        public RewardType Reward;
        /// <summary>
        /// Gold bars, or hours for Cash, Dancer and Piano.
        /// </summary>
        public int Amount;
        /// <summary>
        /// Cards of each quality (index = CardQualityType), for Cards.
        /// </summary>
        public int[] CardAmounts;
    }
}
