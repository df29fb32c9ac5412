using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Pioneers;
using WildWestSaga.ScriptManagers;

namespace WildWestSaga
{
    /// <summary>
    /// The player's cash and the profits counted for the city (this run), the area (all runs in
    /// the area, which earn the pioneers) and the lifetime.
    /// </summary>
    public class MoneyHandler : MonoBehaviour
    {
        #region Variables

        [SerializeField]
        private PioneersManager investorsManager;
        [SerializeField]
        private ShopManager shopManager;
        [SerializeField]
        private Text cashText;

        #endregion

        #region Properties

        public InfiniteNumber Cash { get; private set; } = new InfiniteNumber();

        public ObscuredDouble CityProfits { get; private set; } = 0d;

        public ObscuredDouble AreaProfits { get; private set; } = 0d;

        public InfiniteNumber LifetimeProfits { get; private set; } = new InfiniteNumber();

        /// <summary>
        /// False while a save is being loaded.
        /// </summary>
        public bool CanSpend { get; set; } = true;

        public PioneersManager InvestorsManager
        {
            get { return investorsManager; }
        }

        #endregion

        void Update()
        {
            cashText.text = "$ " + Cash.ToStringMinimal("n2");
        }

        #region Cash

        /// <summary>
        /// Earned cash: it counts into the city, area and lifetime profits too.
        /// </summary>
        public void AddCash(double amount)
        {
            Cash.SetAmount(Cash.Amount + amount);
            CityProfits = CityProfits + amount;
            AreaProfits = AreaProfits + amount;
            LifetimeProfits.SetAmount(LifetimeProfits.Amount + amount);
        }

        /// <summary>
        /// Spends the amount if the cash is there and spending is allowed.
        /// </summary>
        public bool SpendCash(double amount)
        {
            if (!CanSpend || Cash.Amount < amount)
            {
                return false;
            }
            Cash.SetAmount(Cash.Amount - amount);
            return true;
        }

        public int GetGoldAvailable()
        {
            return shopManager.CurrentGold;
        }

        #endregion

        #region Loading and resetting

        public void SetCash(double amount)
        {
            Cash.SetAmount(amount);
        }

        public void SetCityProfits(double amount)
        {
            CityProfits = amount;
        }

        public void SetAreaProfits(double amount)
        {
            AreaProfits = amount;
        }

        public void SetLifeTimeEarnings(double amount)
        {
            LifetimeProfits.SetAmount(amount);
        }

        /// <summary>
        /// A new town starts without cash or city profits; area and lifetime profits stay.
        /// </summary>
        public void Reset(bool withGold)
        {
            Cash.SetAmount(0);
            CityProfits = 0d;
        }

        public void ResetAreaProfits()
        {
            AreaProfits = 0d;
        }

        #endregion
    }
}
