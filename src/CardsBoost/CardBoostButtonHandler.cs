using System;
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.CardsBoost
{
    /// <summary>
    /// The button that opens the free cards window, once every CLAIM_INTERVAL_HOURS after the
    /// last claim; until then it counts down.
    /// </summary>
    public class CardBoostButtonHandler : MonoBehaviour
    {
        private const int CLAIM_INTERVAL_HOURS = 4;

        [SerializeField]
        private CardsBoostWindowManager cardsBoostWindow;
        [SerializeField]
        private Text timerText;

        /// <summary>
        /// UTC ticks of the last free cards claim.
        /// </summary>
        public long LastClaimTimestamp { get; set; }

        void Update()
        {
            long ticksLeft = ticksToClaim();
            timerText.text = ticksLeft > 0 ? new TimeSpan(ticksLeft).ToString(@"hh\:mm\:ss") : "Free cards!";
        }

        /// <summary>
        /// The button.
        /// </summary>
        public void OpenCards()
        {
            if (ticksToClaim() <= 0)
            {
                cardsBoostWindow.ShowFreeCards();
            }
        }

        long ticksToClaim()
        {
            return LastClaimTimestamp + CLAIM_INTERVAL_HOURS * TimeSpan.TicksPerHour - DateTime.UtcNow.Ticks;
        }
    }
}
