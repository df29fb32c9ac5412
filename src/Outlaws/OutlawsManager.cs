using System;
using UnityEngine;
using WildWestSaga.Businesses;
using WildWestSaga.PopUp;
using WildWestSaga.ScriptManagers;

namespace WildWestSaga.Outlaws {
    /// <summary>
    /// Hires the outlaws of the OutlawHandler cards. It gives the cards their costs, names and
    /// icons, lights them while the player can pay, asks before hiring and applies the role of
    /// every hired outlaw to the business of its slot.
    /// </summary>
    public class OutlawsManager : ManagerBase {
        #region Events

        public delegate void Action();
        public event OutlawHandler.BoughtAction BoughtOutlawEvent;
        public event Action BoughtEvent;

        #endregion

        #region Fields

        // The factors that OutlawHandler.UpdateText states: 99.99% cheaper and x10 time, and
        // 99.9999999% cheaper and x33 time.
        private const double ACCOUNTANT_COST_FACTOR = 0.0001;
        private const double ACCOUNTANT_TIME_FACTOR = 10;
        private const double DISCOUNT_COST_FACTOR = 0.000000001;
        private const double DISCOUNT_TIME_FACTOR = 33;

        [SerializeField]
        private OutlawHandler[] outlaws;
        [Tooltip("Cost, name and icon of each outlaw, in the order of outlaws.")]
        [SerializeField]
        private OutlawInfo[] outlawsInfo;
        [SerializeField]
        private BusinessesManager businessesManager;
        [SerializeField]
        private GameObject quickBuyBtn;

        private bool[] bought;

        #endregion

        public bool[] ListBought {
            // This returns a copy, so callers can't change the hired state through it.
            get { return (bool[])bought.Clone(); }
        }

        void Update()
        {
            // Hired outlaws are hidden, so only the others are checked against the funds each
            // frame.
            for (int i = 0; i < bought.Length; ++i)
            {
                if (!bought[i])
                {
                    outlaws[i].CheckAvailability(getFunds(outlaws[i]));
                }
            }
        }

        public override void Initialise()
        {
            // bought, outlaws and outlawsInfo share indices, so outlawsInfo needs at least as many
            // entries as outlaws.
            bought = new bool[outlaws.Length];
            for (int i = 0; i < outlaws.Length; ++i)
            {
                outlaws[i].SetCost(outlawsInfo[i].Cost);
                outlaws[i].SetName(outlawsInfo[i].Name);
                outlaws[i].SetIcon(outlawsInfo[i].Icon);
                // The handlers are subscribed here only, so Initialise should run once per
                // manager.
                outlaws[i].OnBuyRequest += onBuyRequest;
                outlaws[i].OnBought += onBought;
            }
        }

        /// <summary>
        /// A reset with gold keeps the hired outlaws.
        /// </summary>
        public override void Reset(bool withGold)
        {
            if (!withGold)
            {
                clearBought();
            }
            // Roles are applied even after clearing, so businesses drop the factors of outlaws
            // that are no longer hired.
            applyRoles();
        }

        /// <summary>
        /// The slots now hold the businesses of the new area.
        /// </summary>
        public override void RecalculateArea()
        {
            foreach (OutlawHandler outlaw in outlaws)
            {
                // Slots are set first and roles after, so the factors land on the new area's
                // businesses.
                outlaw.SetActiveBusinessIds();
            }
            applyRoles();
        }

        public void SetManagersBought(bool[] list)
        {
            // A load replaces the hired state. Outlaws that are false or absent in list stay
            // unhired.
            clearBought();
            for (int i = 0; i < list.Length; ++i)
            {
                if (list[i])
                {
                    setBought(i);
                }
            }
            // setBought has raised BoughtOutlawEvent for every loaded outlaw as well.
            applyRoles();
        }

        private void onBuyRequest(OutlawHandler outlaw)
        {
            string name = outlawsInfo[Array.IndexOf(outlaws, outlaw)].Name;
            // Yes closes the pop-up before the card's BuyManager runs.
            PopUpManager.Instance.ShowPopUp(() => { PopUpManager.Instance.ClosePopUp(); outlaw.BuyManager(); }, "Hire " + name, "Do you want to hire " + name + "?");
        }

        private void onBought(OutlawHandler outlaw)
        {
            int index = Array.IndexOf(outlaws, outlaw);
            // A repeated OnBought for a hired outlaw neither charges nor raises any event.
            if (bought[index])
            {
                return;
            }
            bool paid = outlaw.TypeOfCost == CostType.Cash
                ? moneyHandler.SpendCash(outlaw.Cost)
                : moneyHandler.InvestorsManager.SpendPioneers(outlaw.Cost);
            // If unpaid, the outlaw stays unhired and visible, and no event is raised.
            if (!paid)
            {
                return;
            }
            setBought(index);
            applyRoles();
            if (BoughtEvent != null)
            {
                BoughtEvent();
            }
        }

        private InfiniteNumber getFunds(OutlawHandler outlaw)
        {
            // Funds come from the same currency that onBought charges, so availability is judged
            // against what would pay.
            if (outlaw.TypeOfCost == CostType.Cash)
            {
                return moneyHandler.Cash;
            }
            return moneyHandler.InvestorsManager.CurrentData.CurrentPioneers;
        }

        private void setBought(int index)
        {
            bought[index] = true;
            // A hired outlaw's card is hidden, and clearBought shows it again.
            outlaws[index].gameObject.SetActive(false);
            if (BoughtOutlawEvent != null)
            {
                BoughtOutlawEvent(outlaws[index]);
            }
        }

        private void clearBought()
        {
            for (int i = 0; i < bought.Length; ++i)
            {
                bought[i] = false;
                outlaws[i].gameObject.SetActive(true);
                outlaws[i].ResetAvailability();
            }
        }

        /// <summary>
        /// Sets every business of the area from the hired outlaws of its slot. Accountant and
        /// Discount of the same slot multiply.
        /// </summary>
        private void applyRoles()
        {
            int slots = GameProgressStatics.ActiveBusinessIds.Length;
            // The arrays are fresh on every call, so factors are rebuilt from all hired outlaws
            // and never stacked on the old ones.
            bool[] managed = new bool[slots];
            double[] costFactors = new double[slots];
            double[] timeFactors = new double[slots];
            for (int slot = 0; slot < slots; ++slot)
            {
                // A factor of 1 leaves cost and time unchanged for slots without an Accountant or
                // Discount.
                costFactors[slot] = 1;
                timeFactors[slot] = 1;
            }
            bool quickBuy = false;
            for (int i = 0; i < bought.Length; ++i)
            {
                if (!bought[i])
                {
                    continue;
                }
                // ReferencedMiner is used as the slot index, which must be from 0 to
                // ActiveBusinessIds.Length - 1.
                int slot = outlaws[i].ReferencedMiner;
                switch (outlaws[i].Role)
                {
                    case OutlawHandler.ManagerRole.Manager:
                        managed[slot] = true;
                        break;
                    case OutlawHandler.ManagerRole.Accountant:
                        // With both roles in one slot, the cost becomes 0.0001 * 0.000000001 =
                        // 1e-13 and the time 10 * 33 = 330.
                        costFactors[slot] *= ACCOUNTANT_COST_FACTOR;
                        timeFactors[slot] *= ACCOUNTANT_TIME_FACTOR;
                        break;
                    case OutlawHandler.ManagerRole.Discount:
                        costFactors[slot] *= DISCOUNT_COST_FACTOR;
                        timeFactors[slot] *= DISCOUNT_TIME_FACTOR;
                        break;
                    case OutlawHandler.ManagerRole.Quick_Buy:
                        quickBuy = true;
                        break;
                    // EZ_Upgrader: GameManager shows the EZ upgrader on BoughtOutlawEvent.
                }
            }
            for (int slot = 0; slot < slots; ++slot)
            {
                BusinessHandler business = businessesManager.GetBusinessHandler(slot);
                business.SetManaged(managed[slot]);
                business.SetOutlawFactors(costFactors[slot], timeFactors[slot]);
            }
            // Costs and profits are recalculated once, after every slot has its factors.
            businessesManager.CalculateCostsAndProfits();
            // The quick buy button shows only while a Quick_Buy outlaw is hired.
            quickBuyBtn.SetActive(quickBuy);
        }

        [Serializable]
        private struct OutlawInfo
        {
            public double Cost;
            public string Name;
            public Sprite Icon;
        }
    }
}
