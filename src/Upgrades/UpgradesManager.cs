using UnityEngine;
using WildWestSaga.ScriptManagers;
using WildWestSaga.Upgrades.ItemTypes;

namespace WildWestSaga.Upgrades
{
    /// <summary>
    /// Sells the upgrades of both tabs, each once: cash upgrades for cash, investor upgrades for
    /// pioneers. GameManager applies an upgrade when its bought event arrives.
    /// </summary>
    public class UpgradesManager : ManagerBase
    {
        public enum Tabs
        {
            Cash,
            Investor
        }

        #region Events

        public delegate void CashUpgradeAction(CashUpgrade upgradeRef);
        public delegate void InvestorUpgradeAction(InvestorUpgrade upgradeRef);
        public event CashUpgradeAction CashUpgradeBoughtEvent;
        public event InvestorUpgradeAction InvestorUpgradeBoughtEvent;

        #endregion

        #region Fields

        [SerializeField]
        private CashUpgrade[] cashUpgrades;
        [SerializeField]
        private InvestorUpgrade[] investorUpgrades;

        private bool[][] bought;

        #endregion

        public override void Initialise()
        {
            bought = new bool[][] { new bool[cashUpgrades.Length], new bool[investorUpgrades.Length] };
        }

        /// <summary>
        /// A reset with gold keeps the upgrades, as BusinessesManager keeps them applied.
        /// </summary>
        public override void Reset(bool withGold)
        {
            if (!withGold)
            {
                Initialise();
            }
        }

        public bool[] GetListBought(Tabs tab)
        {
            return (bool[])bought[(int)tab].Clone();
        }

        /// <summary>
        /// Raises the bought event of every bought upgrade again, so that GameManager applies them
        /// to the businesses that the load has just reset.
        /// </summary>
        public void SetBoughtUpgrades(Tabs tab, bool[] list)
        {
            bought[(int)tab] = new bool[bought[(int)tab].Length];
            for (int i = 0; i < list.Length; ++i)
            {
                if (list[i])
                {
                    setBought(tab, i);
                }
            }
        }

        /// <summary>
        /// Called by an upgrade's button. Does nothing when the upgrade is already bought or the
        /// player has too little cash or pioneers.
        /// </summary>
        public void BuyUpgrade(Tabs tab, int index)
        {
            if (bought[(int)tab][index])
            {
                return;
            }
            bool paid = tab == Tabs.Cash
                ? moneyHandler.SpendCash(cashUpgrades[index].Cost)
                : moneyHandler.InvestorsManager.SpendPioneers(investorUpgrades[index].Cost);
            if (paid)
            {
                setBought(tab, index);
            }
        }

        private void setBought(Tabs tab, int index)
        {
            bought[(int)tab][index] = true;
            if (tab == Tabs.Cash)
            {
                if (CashUpgradeBoughtEvent != null)
                {
                    CashUpgradeBoughtEvent(cashUpgrades[index]);
                }
            }
            else if (InvestorUpgradeBoughtEvent != null)
            {
                InvestorUpgradeBoughtEvent(investorUpgrades[index]);
            }
        }
    }
}
