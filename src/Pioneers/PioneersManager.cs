using System;
using Achievements;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.ScriptManagers;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.Pioneers
{
    /// <summary>
    /// Pioneers (investors). Area profits of (444 * p)^2.2857 earn p pioneers; those not yet
    /// claimed in the area are claimed by a town reset, which moves on to the next city. Each
    /// pioneer owned raises profits by the effectiveness.
    /// </summary>
    public class PioneersManager : ManagerBase
    {
        #region Variables

        public delegate void Action();

        /// <summary>
        /// Raised when the pioneers owned or their effectiveness change.
        /// </summary>
        public event Action OnPioneersChanged;

        private const double PROFITS_POWER = 2.2857;
        private const double PROFITS_PER_PIONEER = 444;
        private const double TARGET_PER_CITY = 10;
        private const double BASE_EFFECTIVENESS = 0.02;

        [SerializeField]
        private WindowHandlerBase mapWindow;
        [SerializeField]
        private Text claimText;
        [SerializeField]
        private Text pioneersText;

        [Tooltip("Reference to the analytics to send data.")]
        [SerializeField]
        private Analytics.AnalyticsController analytics;

        [Tooltip("Chances of each card quality for the cards a reset earns, for 1 to 5 cards.")]
        [SerializeField]
        private IntegerList[] resetCardsChances =
        {
            new IntegerList { Numbers = new int[] { 70, 20, 8, 2 } },
            new IntegerList { Numbers = new int[] { 60, 25, 10, 5 } },
            new IntegerList { Numbers = new int[] { 50, 30, 15, 5 } },
            new IntegerList { Numbers = new int[] { 40, 30, 20, 10 } },
            new IntegerList { Numbers = new int[] { 30, 30, 25, 15 } }
        };

        private double effectiveness = BASE_EFFECTIVENESS;

        #endregion

        #region Properties

        public PioneersData CurrentData { get; private set; } = new PioneersData();

        /// <summary>
        /// False while a save is being loaded.
        /// </summary>
        public bool CanSpend { get; set; } = true;

        /// <summary>
        /// Pioneers that the area profits have earned, claimed or not.
        /// </summary>
        public double AreaPioneers
        {
            get { return Math.Floor(Math.Pow(moneyHandler.AreaProfits, 1 / PROFITS_POWER) / PROFITS_PER_PIONEER); }
        }

        #endregion

        void Update()
        {
            ForceCheck();
        }

        #region ManagerBase

        public override void Initialise()
        {
            CurrentData.TargetPioneers.SetAmount(getTarget(0));
        }

        /// <summary>
        /// Claims the pioneers of the run into the city and moves on to the next city. A reset
        /// with gold keeps the effectiveness that upgrades gave. The deeds and analytics count
        /// the reset, the pioneers claimed and the settlers held.
        /// </summary>
        public override void Reset(bool withGold)
        {
            double claim = getClaimable();
            int area = GameProgressStatics.GetAreaIndex(CurrentData.CityIndex);
            if (CurrentData.CityIndex < CurrentData.CitiesSettlers.Length)
            {
                CurrentData.CitiesSettlers[CurrentData.CityIndex] = claim;
            }
            CurrentData.Settlers.SetAmount(CurrentData.Settlers.Amount + claim);
            CurrentData.CurrentPioneers.SetAmount(CurrentData.CurrentPioneers.Amount + claim);
            CurrentData.ClaimPioneers.SetAmount(0);
            CurrentData.CurrentSacrificedPioneers.SetAmount(0);
            ++CurrentData.CityIndex;
            CurrentData.TargetPioneers.SetAmount(getTarget(CurrentData.CityIndex));
            if (!withGold)
            {
                effectiveness = BASE_EFFECTIVENESS;
            }
            AchievementsManager.Instance.GetAchievement(AchievementIds.Great_Founder).IncrementByOne();
            AchievementsManager.Instance.GetAchievement(AchievementIds.Great_Leader).AddProgress(claim);
            AchievementsManager.Instance.GetAchievement(AchievementIds.Mayor).SetProgress(CurrentData.Settlers.Amount);
            analytics.LifetimePioneers(CurrentData.CurrentPioneers.Amount + CurrentData.SacrificedPioneers.Amount, area);
            analytics.CurrentSettlers(CurrentData.Settlers.Amount, area);
            analytics.Cities(CurrentData.CityIndex);
            raisePioneersChanged();
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Pioneers still to earn to reach the city's target; negative once it is passed.
        /// </summary>
        public double GetNeededPioneersForReset()
        {
            return CurrentData.TargetPioneers.Amount - getClaimable();
        }

        /// <summary>
        /// Profit multiplier of the pioneers owned.
        /// </summary>
        public double GetPioneersEffectiveness()
        {
            return 1 + CurrentData.CurrentPioneers.Amount * effectiveness;
        }

        public void ImproveInvestorEffectiveness(float value)
        {
            effectiveness += value;
            raisePioneersChanged();
        }

        /// <summary>
        /// Pays for pioneer upgrades and outlaws: the pioneers are sacrificed, if there are enough
        /// and spending is allowed.
        /// </summary>
        public bool SpendPioneers(double amount)
        {
            if (!CanSpend || CurrentData.CurrentPioneers.Amount < amount)
            {
                return false;
            }
            CurrentData.CurrentPioneers.SetAmount(CurrentData.CurrentPioneers.Amount - amount);
            CurrentData.SacrificedPioneers.SetAmount(CurrentData.SacrificedPioneers.Amount + amount);
            CurrentData.CurrentSacrificedPioneers.SetAmount(CurrentData.CurrentSacrificedPioneers.Amount + amount);
            AchievementsManager.Instance.GetAchievement(AchievementIds.Collateral_Damage_Specialist).AddProgress(amount);
            analytics.SacrificedPioneers(CurrentData.SacrificedPioneers.Amount, GameProgressStatics.GetAreaIndex(CurrentData.CityIndex));
            raisePioneersChanged();
            return true;
        }

        /// <summary>
        /// One card, and one more for each time the run's pioneers reach the city's target.
        /// </summary>
        public int CalculateCardsEarnedForReset()
        {
            return (int)Math.Min(resetCardsChances.Length, 1 + Math.Floor(getClaimable() / CurrentData.TargetPioneers.Amount));
        }

        public int[] GetCardProbabilitiesFromReset(int cardsToEarn)
        {
            return resetCardsChances[Math.Min(cardsToEarn, resetCardsChances.Length) - 1].Numbers;
        }

        public void SetCityData(int cityIndex, double pioneersTarget, double settlers, ObscuredDouble[] citiesSettlers)
        {
            CurrentData.CityIndex = cityIndex;
            CurrentData.TargetPioneers.SetAmount(pioneersTarget);
            CurrentData.Settlers.SetAmount(settlers);
            CurrentData.CitiesSettlers = citiesSettlers;
            // A load restores the city before the bought upgrades are applied again, so their
            // effectiveness starts from the base.
            effectiveness = BASE_EFFECTIVENESS;
        }

        /// <summary>
        /// Sizes the settlers of every city, keeping those already known.
        /// </summary>
        public void CreateCitiesSupporters(int count)
        {
            ObscuredDouble[] settlers = CurrentData.CitiesSettlers;
            Array.Resize(ref settlers, count);
            CurrentData.CitiesSettlers = settlers;
        }

        /// <summary>
        /// A new area: none of its pioneers is claimed yet.
        /// </summary>
        public void ResetArea()
        {
            CurrentData.Settlers.SetAmount(0);
            ForceCheck();
        }

        /// <summary>
        /// Counts the pioneers to claim from the area profits and shows them.
        /// </summary>
        public void ForceCheck()
        {
            CurrentData.ClaimPioneers.SetAmount(getClaimable());
            claimText.text = "+" + CurrentData.ClaimPioneers.ToStringMinimal(string.Empty, true) + " Pioneers";
            pioneersText.text = CurrentData.CurrentPioneers.ToStringMinimal(string.Empty, true) + " Pioneers";
        }

        public void HideMap()
        {
            mapWindow.Hide();
        }

        #endregion

        #region Private functions

        private double getClaimable()
        {
            return Math.Max(0, AreaPioneers - CurrentData.Settlers.Amount);
        }

        private static double getTarget(int cityIndex)
        {
            return TARGET_PER_CITY * (cityIndex + 1);
        }

        private void raisePioneersChanged()
        {
            if (OnPioneersChanged != null)
            {
                OnPioneersChanged();
            }
        }

        #endregion
    }
}
