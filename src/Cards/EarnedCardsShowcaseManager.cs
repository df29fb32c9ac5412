using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.Cards
{
    /// <summary>
    /// The window that shows the player the cards they were given.
    /// </summary>
    public class EarnedCardsShowcaseManager : MonoBehaviour
    {
        [SerializeField]
        private WindowHandlerBase window;
        [SerializeField]
        private Text cardsText;

        public void ShowCards(List<int> cardIds)
        {
            cardsText.text = "You got: " + string.Join(", ", cardIds.ConvertAll(id => CardsBoostManager.GetCardQualityType(id) + " #" + id));
            window.Show();
        }

        /// <summary>
        /// The window's close button.
        /// </summary>
        public void CloseWindow()
        {
            window.Hide();
        }
    }
}
