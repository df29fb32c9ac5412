using System;
using UnityEngine;
using WildWestSaga.PopUp;

namespace WildWestSaga.Cards
{
    /// <summary>
    /// The card shop: packs of cards and single cards, bought with gold through GameManager.
    /// A card's price grows with the cards of its quality bought today.
    /// </summary>
    public class ShopPack : MonoBehaviour
    {
        /// <summary>
        /// Cards bought today, one count per CardQualityType. GameManager clears it when the day
        /// changes.
        /// </summary>
        public static int[] DailyPurchases = new int[4];

        [Tooltip("Gold cost of each pack, indexed by CardShopPack.")]
        [SerializeField]
        private int[] packCosts;

        [Tooltip("Gold cost of a card of each quality; each card of that quality bought today adds it once more.")]
        [SerializeField]
        private int[] cardCosts;

        public static void ResetDailyPurchases()
        {
            Array.Clear(DailyPurchases, 0, DailyPurchases.Length);
        }

        /// <summary>
        /// A pack's buy button (pack = CardShopPack value).
        /// </summary>
        public void BuyPack(int pack)
        {
            int cost = packCosts[pack];
            if (hasGold(cost))
            {
                GameManager.Instance.BuyCardPack(cost, (CardShopPack)pack);
            }
        }

        /// <summary>
        /// A card's buy button.
        /// </summary>
        public void BuyCard(int cardId)
        {
            int quality = (int)CardsBoostManager.GetCardQualityType(cardId);
            int cost = cardCosts[quality] * (DailyPurchases[quality] + 1);
            if (hasGold(cost))
            {
                GameManager.Instance.BuyCard(cost, cardId);
            }
        }

        bool hasGold(int cost)
        {
            int missingGold = cost - GameManager.Instance.GetShopManager().CurrentGold;
            if (missingGold > 0)
            {
                PopUpManager.Instance.ShowPopUp("You need " + missingGold + " more gold to buy this.");
            }
            return missingGold <= 0;
        }
    }
}
