using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.DailyCheckIn
{
    /// <summary>
    /// The daily check-in window: the reward of the day and its collect button.
    /// </summary>
    public class DailyRewardsWindowHandler : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public delegate void RewardAction(DailyCheckInReward reward);
        public event RewardAction CollectEvent;
        public event Action ClosedWindowEvent;

        #endregion

        /// <summary>
        /// Indexed by RewardType, so its order must follow that enum.
        /// </summary>
        private static readonly string[] rewardNames = { "Gold", "Cash", "Cards", "hours of dancing", "hours of piano" };

        [Tooltip("The reward of each day of the week.")]
        [SerializeField]
        private DailyCheckInReward[] rewards;

        [SerializeField]
        private WindowHandlerBase window;
        [SerializeField]
        private Text rewardText;
        [SerializeField]
        private Button collectButton;

        private int shownSlot;

        private void Awake()
        {
            // Closing by any route, not just CloseWindow, raises ClosedWindowEvent.
            window.HideWindowEvent += onHideWindow;
        }

        public int GetRewardsMaxDays()
        {
            return rewards.Length;
        }

        public DailyCheckInReward GetReward(int slot)
        {
            return rewards[slot];
        }

        public void ShowWindow(int slot, InfiniteNumber amount, bool isCollected, int consecutiveDaysFull)
        {
            shownSlot = slot;
            // consecutiveDaysFull counts the days before this one, so 0 shows "Day 1"; amount
            // comes in apart from the slot's reward.
            rewardText.text = "Day " + (consecutiveDaysFull + 1) + ": " + amount.ToStringMinimal(string.Empty) + " " + rewardNames[(int)rewards[slot].Reward];
            collectButton.interactable = !isCollected;
            window.Show();
        }

        /// <summary>
        /// Shows the day as collected.
        /// </summary>
        public void CollectReward(int dayIndex)
        {
            collectButton.interactable = false;
            rewardText.text += " - collected";
        }

        public void EnableCollectButton()
        {
            collectButton.interactable = true;
        }

        /// <summary>
        /// The collect button.
        /// </summary>
        public void Collect()
        {
            // Disabled before raising, so a second press cannot collect again while listeners run.
            collectButton.interactable = false;
            if (CollectEvent != null)
            {
                // Sends the shown slot's reward; ShowWindow must run first to set shownSlot.
                CollectEvent(rewards[shownSlot]);
            }
        }

        /// <summary>
        /// The close button.
        /// </summary>
        public void CloseWindow()
        {
            window.Hide();
        }

        void onHideWindow()
        {
            if (ClosedWindowEvent != null)
            {
                ClosedWindowEvent();
            }
        }
    }
}
