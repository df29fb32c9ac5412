using System.Collections.Generic;
using Achievements;
using UnityEngine;
using WildWestSaga.SaveLoadData;
using WildWestSaga.ScriptManagers;

namespace WildWestSaga.Cards
{
    /// <summary>
    /// The player's cards: how many of each card the player owns. Every card raises the profits
    /// (BusinessesManager) and the score. A town reset keeps them.
    /// </summary>
    public class CardsManager : ManagerBase
    {
        #region Events

        public delegate void Action();
        public event Action CardsChangedEvent;

        #endregion

        [Tooltip("Reference to the analytics to send data.")]
        [SerializeField]
        private Analytics.AnalyticsController analytics;

        // Amount owned of each card, indexed by card id. Set from the component's creation, as
        // BusinessesManager may read it before this manager is initialised.
        private int[] cardAmounts = new int[0];

        public int[] CardAmounts
        {
            get { return cardAmounts; }
        }

        /// <summary>
        /// Restores the saved amounts. No event: loading recomputes the profits itself.
        /// </summary>
        public void SetAllCardAmounts(int[] amounts)
        {
            cardAmounts = amounts;
        }

        public void AddCard(int cardId)
        {
            addCard(cardId);
            raiseCardsChanged();
        }

        public void AddCards(int[] cardIds)
        {
            foreach (int cardId in cardIds)
            {
                addCard(cardId);
            }
            raiseCardsChanged();
        }

        /// <summary>
        /// Draws amount cards: each card's quality by the chances (one per CardQualityType,
        /// weights of any total), then a random card of that quality.
        /// </summary>
        public static List<int> GetCardsByChances(int[] chances, int amount)
        {
            int total = 0;
            foreach (int chance in chances)
            {
                total += chance;
            }

            List<int> cards = new List<int>(amount);
            for (int i = 0; i < amount; ++i)
            {
                int roll = Random.Range(0, total);
                int quality = 0;
                while (roll >= chances[quality])
                {
                    roll -= chances[quality];
                    ++quality;
                }
                cards.AddRange(GetRandomCardsOfQuality((CardQualityType)quality, 1));
            }
            return cards;
        }

        public static List<int> GetRandomCardsOfQuality(CardQualityType quality, int count)
        {
            List<int> ids = GameDataHandler.Instance.GetCardIds(quality);
            List<int> cards = new List<int>(count);
            for (int i = 0; i < count; ++i)
            {
                cards.Add(ids[Random.Range(0, ids.Count)]);
            }
            return cards;
        }

        private void addCard(int cardId)
        {
            if (cardId >= cardAmounts.Length)
            {
                System.Array.Resize(ref cardAmounts, cardId + 1);
            }
            ++cardAmounts[cardId];
        }

        /// <summary>
        /// Feeds the card deeds and analytics with the cards held: all, of each quality and the
        /// different cards.
        /// </summary>
        private void raiseCardsChanged()
        {
            int total = 0;
            int different = 0;
            int[] byQuality = new int[4];
            for (int cardId = 0; cardId < cardAmounts.Length; ++cardId)
            {
                if (cardAmounts[cardId] > 0)
                {
                    total += cardAmounts[cardId];
                    ++different;
                    byQuality[(int)CardsBoostManager.GetCardQualityType(cardId)] += cardAmounts[cardId];
                }
            }
            AchievementsManager.Instance.GetAchievement(AchievementIds.Cards_Collected).SetProgress(total);
            AchievementsManager.Instance.GetAchievement(AchievementIds.Unique_Cards_Collected).SetProgress(different);
            analytics.TotalCards(total);
            analytics.LowCards(byQuality[(int)CardQualityType.Plain]);
            analytics.MediumCards(byQuality[(int)CardQualityType.Special]);
            analytics.HighCards(byQuality[(int)CardQualityType.Unique]);
            analytics.LeaderCards(byQuality[(int)CardQualityType.Master]);

            if (CardsChangedEvent != null)
            {
                CardsChangedEvent();
            }
        }
    }
}
