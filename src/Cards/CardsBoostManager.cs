using System;
using WildWestSaga.SaveLoadData;

namespace WildWestSaga.Cards
{
    public static class CardsBoostManager
    {
        /// <summary>
        /// The quality of a card id, from the card paths that the server sent.
        /// </summary>
        public static CardQualityType GetCardQualityType(int cardId)
        {
            foreach (CardQualityType quality in Enum.GetValues(typeof(CardQualityType)))
            {
                if (GameDataHandler.Instance.GetCardIds(quality).Contains(cardId))
                {
                    return quality;
                }
            }
            throw new ArgumentException("Unknown card id: " + cardId);
        }
    }
}
