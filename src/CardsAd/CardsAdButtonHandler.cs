using System;
using Achievements;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.AdsFramework;

namespace WildWestSaga.CardsAd
{
    /// <summary>
    /// The button that watches an ad for cards. ADS_PER_ROUND ads can be watched; then the
    /// button waits WAIT_HOURS before a new round starts.
    /// </summary>
    public class CardsAdButtonHandler : MonoBehaviour
    {
        private const int ADS_PER_ROUND = 3;
        private const int WAIT_HOURS = 4;

        [SerializeField]
        private CardsAdManager cardAdMan;
        [SerializeField]
        private Cards.CardsManager cardsManager;
        [SerializeField]
        private Cards.EarnedCardsShowcaseManager earnedCardsShowcaseMan;
        [SerializeField]
        private Button watchButton;

        /// <summary>
        /// UTC ticks until which no card ad can be watched once a round is used up.
        /// </summary>
        public long WatchAdsUntilTs { get; private set; }

        /// <summary>
        /// Card ads claimed in the current round.
        /// </summary>
        public int ClaimedCards { get; private set; }

        void Update()
        {
            CheckToUpdateAds();
        }

        public void SetLastAdsTs(long untilTs, int adsShown)
        {
            WatchAdsUntilTs = untilTs;
            ClaimedCards = adsShown;
            CheckToUpdateAds();
        }

        /// <summary>
        /// Starts a new round once the wait is over.
        /// </summary>
        public void CheckToUpdateAds()
        {
            if (ClaimedCards >= ADS_PER_ROUND && DateTime.UtcNow.Ticks >= WatchAdsUntilTs)
            {
                ClaimedCards = 0;
            }
            watchButton.interactable = ClaimedCards < ADS_PER_ROUND;
        }

        /// <summary>
        /// The button: a watched ad gives CardsKept cards, drawn by the active chances.
        /// </summary>
        public void WatchAd()
        {
            if (ClaimedCards < ADS_PER_ROUND)
            {
                AdsFrameworkManagerAdapter.Instance.ShowRewardedAd(onAdWatched);
            }
        }

        void onAdWatched()
        {
            AchievementsManager.Instance.GetAchievement(AchievementIds.Advertising).IncrementByOne();
            // The round is counted before the cards' change saves the game.
            if (++ClaimedCards >= ADS_PER_ROUND)
            {
                WatchAdsUntilTs = DateTime.UtcNow.Ticks + WAIT_HOURS * TimeSpan.TicksPerHour;
            }
            CheckToUpdateAds();

            List<int> cards = Cards.CardsManager.GetCardsByChances(cardAdMan.CardChances[cardAdMan.ActiveChancesIndex].Numbers, cardAdMan.CardsKept);
            cardsManager.AddCards(cards.ToArray());
            earnedCardsShowcaseMan.ShowCards(cards);
        }
    }
}
