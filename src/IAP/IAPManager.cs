using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga.Network;
using WildWestSaga.PopUp;

namespace WildWestSaga.IAP
{
    /// <summary>
    /// The shop. A booster is confirmed with its description and bought with gold; GameManager
    /// applies it and spends the gold on BuyBoosterEvent. Gold bought with money first has
    /// GameManager check the progress with the server (CheckProgressEvent), which then calls
    /// ProceedBuyingItem: the order goes through the server and the billing service, and only
    /// a paid order credits the gold.
    /// </summary>
    public class IAPManager : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public delegate void BoosterAction(ShopItemData item, int cost);
        public event BoosterAction BuyBoosterEvent;
        public event Action CheckProgressEvent;
        public event Action BoughtSomething;

        #endregion

        [Tooltip("The shop's items, from src/Data/IAPManager.json.")]
        [SerializeField]
        private ShopItemData[] items;

        [SerializeField]
        private CardsBoost.CardsBoostWindowManager cardsBoostWindow;

        [Tooltip("Reference to the analytics to send data.")]
        [SerializeField]
        private Analytics.AnalyticsController analytics;

        private StoreRequests storeRequests;

        // boosters at their maximum, which can't be bought any more
        private HashSet<string> boughtBoosters = new HashSet<string>();

        private ShopItemData pendingItem;

        public void SetNetworks(StoreRequests newStoreRequests)
        {
            storeRequests = newStoreRequests;
        }

        public void UpdateBoughtBoosters(HashSet<string> tags)
        {
            boughtBoosters = tags;
        }

        /// <summary>
        /// The card (patent) prices live in the cards shop; the items here have fixed prices, but
        /// for the rarer free cards, which cost the cards window's price of their next level.
        /// </summary>
        public void UpdatePatentsCosts()
        {
        }

        /// <summary>
        /// An item's buy button.
        /// </summary>
        public void BuyItem(string itemId)
        {
            ShopItemData item = Array.Find(items, i => i.id == itemId);
            if (item.GoldAmount > 0)
            {
                pendingItem = item;
                CheckProgressEvent();
            }
            else if (!boughtBoosters.Contains(item.id))
            {
                // The rarer free cards cost what the cards window asks for their next level.
                int cost = item.id == "GetRarerFreeCards" ? cardsBoostWindow.RarerCardsCost : item.GoldCost;
                PopUpManager.Instance.ShowPopUp(() => { PopUpManager.Instance.ClosePopUp(); buyBooster(item, cost); }, GameManager.Instance.GetBoosterBuyDescription(item) + " (" + cost + " gold)");
            }
        }

        void buyBooster(ShopItemData item, int cost)
        {
            int missingGold = cost - GameManager.Instance.GetShopManager().CurrentGold;
            if (missingGold > 0)
            {
                PopUpManager.Instance.ShowPopUp("You need " + missingGold + " more gold to buy this item.");
                PopUpManager.Instance.HideYesButton();
                return;
            }

            BuyBoosterEvent(item, cost);
            if (BoughtSomething != null)
            {
                BoughtSomething();
            }
        }

        public void ProceedBuyingItem()
        {
            ShopItemData item = pendingItem;
            storeRequests.RequestPlayerPurchase((JObject order) => {
                string orderId = order["orderId"].ToObject<string>();
                Billing.BillingService.Purchase(item.id, (bool paid) => {
                    storeRequests.RequestPlayerPurchaseFinalize((JObject response) => {
                        if (paid)
                        {
                            GameManager.Instance.GetShopManager().BoughtGold(item.GoldAmount);
                            analytics.GoldBought(GameManager.Instance.GetShopManager().TotalBoughtGold);
                            if (BoughtSomething != null)
                            {
                                BoughtSomething();
                            }
                        }
                    }, orderId, paid ? "true" : "false");
                });
            }, item.id);
        }
    }
}
