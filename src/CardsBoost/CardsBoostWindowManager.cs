using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.PopUp;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.CardsBoost
{
    /// <summary>
    /// The free cards window: it shows a few free cards drawn by the chances of the rarer free
    /// cards level, the player picks the ones to keep, and it sells the boosters of the free
    /// cards (keep more, show more, rarer) for gold.
    /// </summary>
    public class CardsBoostWindowManager : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public delegate void ItemAction(IAP.ShopItemData item);
        public event ItemAction ItemBoughtEvent;
        public event Action BoughtCardsEvent;

        #endregion

        [Tooltip("Gold cost of each level of the rarer free cards booster; its length is the highest level.")]
        public IntegerList RarerCardsCosts;

        [Tooltip("Chances of each card quality for the free cards, one list for each level of the rarer free cards booster.")]
        [SerializeField]
        private IntegerList[] freeCardsChances;

        [Tooltip("Gold cost of the keep more and the show more free cards boosters.")]
        [SerializeField]
        private int boosterCost;

        [SerializeField]
        private Cards.CardsManager cardsManager;
        [SerializeField]
        private WindowHandlerBase window;
        [SerializeField]
        private Text cardsText;

        private ScriptManagers.ShopManager shopManager;

        // A new game's amounts, until a save's are loaded.
        private int showAmount = 3;
        private int getAmount = 1;
        private int free;

        private List<int> shownCards = new List<int>();
        private List<int> pickedCards = new List<int>();

        /// <summary>
        /// Gold cost of the next level of the rarer free cards booster.
        /// </summary>
        public int RarerCardsCost
        {
            get { return RarerCardsCosts.Numbers[free]; }
        }

        public void RegisterShopManager(ScriptManagers.ShopManager newShopManager)
        {
            shopManager = newShopManager;
        }

        public void UpdateCardsData(int newShowAmount, int newGetAmount, int newFree)
        {
            showAmount = newShowAmount;
            getAmount = newGetAmount;
            free = newFree;
        }

        /// <summary>
        /// Opens the window with the free cards; they are drawn once until claimed.
        /// </summary>
        public void ShowFreeCards()
        {
            if (shownCards.Count == 0)
            {
                shownCards = Cards.CardsManager.GetCardsByChances(freeCardsChances[free].Numbers, showAmount);
            }
            showCardsText();
            window.Show();
        }

        /// <summary>
        /// A shown card's button. Once the player has picked as many cards as they may keep,
        /// the picked cards are theirs.
        /// </summary>
        public void PickCard(int index)
        {
            pickedCards.Add(shownCards[index]);
            shownCards.RemoveAt(index);
            if (pickedCards.Count < getAmount && shownCards.Count > 0)
            {
                showCardsText();
                return;
            }

            int[] cards = pickedCards.ToArray();
            pickedCards.Clear();
            shownCards.Clear();
            window.Hide();
            // The claim time is stored before the cards' change saves the game.
            if (BoughtCardsEvent != null)
            {
                BoughtCardsEvent();
            }
            cardsManager.AddCards(cards);
        }

        /// <summary>
        /// A booster's buy button: KeepMoreFreeCards, ShowMoreFreeCards or GetRarerFreeCards.
        /// </summary>
        public void BuyBooster(string itemId)
        {
            bool maxed = itemId == "KeepMoreFreeCards" ? getAmount > 1 : itemId == "ShowMoreFreeCards" ? showAmount > 3 : free >= RarerCardsCosts.Numbers.Length;
            if (maxed)
            {
                return;
            }

            int cost = itemId == "GetRarerFreeCards" ? RarerCardsCost : boosterCost;
            if (shopManager.CurrentGold < cost)
            {
                PopUpManager.Instance.ShowPopUp("You need " + (cost - shopManager.CurrentGold) + " more gold to buy this.");
                return;
            }

            shopManager.UseUpGold(cost);
            if (ItemBoughtEvent != null)
            {
                ItemBoughtEvent(new IAP.ShopItemData { id = itemId });
            }
        }

        /// <summary>
        /// The window's close button; the free cards stay drawn.
        /// </summary>
        public void CloseWindow()
        {
            window.Hide();
        }

        void showCardsText()
        {
            string text = "Pick " + (getAmount - pickedCards.Count) + ":";
            for (int i = 0; i < shownCards.Count; ++i)
            {
                text += " " + i + ") " + Cards.CardsBoostManager.GetCardQualityType(shownCards[i]) + " #" + shownCards[i];
            }
            cardsText.text = text;
        }
    }
}
