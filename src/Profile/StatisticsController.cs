/*
 * Writes the profile statistics to pairs of UI texts, with each value going to a front text and to
 * a back copy. Money values are InfiniteNumber and share one helper that switches from a full
 * number to a compact form at 1000. Counts and the score use plain grouped formatting.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Analytics;

namespace WildWestSaga.Profile
{
    public class StatisticsController : MonoBehaviour
    {
        #region Variables
        [SerializeField] private Text scoreText;
        [SerializeField] private Text cashText;
        [SerializeField] private Text sessionCityText;
        [SerializeField] private Text areaEarningsText;
        [SerializeField] private Text totalResetsText;
        [SerializeField] private Text totalInvestorsText;
        [SerializeField] private Text sacrificedText;
        [SerializeField] private Text unlocksEarnedText;

        // back text for 3D effect
        [SerializeField] private Text scoreTextBack;
        [SerializeField] private Text cashTextBack;
        [SerializeField] private Text sessionCityTextBack;
        [SerializeField] private Text areaEarningsTextBack;
        [SerializeField] private Text totalResetsTextBack;
        [SerializeField] private Text totalInvestorsTextBack;
        [SerializeField] private Text sacrificedTextBack;
        [SerializeField] private Text unlocksEarnedTextBack;

        /// <summary>
        /// Scratch holder reused for the city and area profit wrappers in UpdateMoney.
        /// </summary>
        InfiniteNumber profitNumber;
        #endregion Variables

        #region PublicMethods
        public void UpdateMoney(MoneyHandler money)
        {
            updateTextWithInfiniteNumber(cashText, money.Cash);
            updateTextWithInfiniteNumber(cashTextBack, money.Cash);

            // CityProfits and AreaProfits are wrapped in new InfiniteNumber instances before
            // formatting, while Cash, CurrentPioneers and SacrificedPioneers are passed as they
            // are.
            profitNumber = new InfiniteNumber(money.CityProfits);
            updateTextWithInfiniteNumber(sessionCityText, profitNumber);
            updateTextWithInfiniteNumber(sessionCityTextBack, profitNumber);

            profitNumber = new InfiniteNumber(money.AreaProfits);
            updateTextWithInfiniteNumber(areaEarningsText, profitNumber);
            updateTextWithInfiniteNumber(areaEarningsTextBack, profitNumber);

            updateTextWithInfiniteNumber(totalInvestorsText, money.InvestorsManager.CurrentData.CurrentPioneers);
             updateTextWithInfiniteNumber(totalInvestorsTextBack, money.InvestorsManager.CurrentData.CurrentPioneers);

            updateTextWithInfiniteNumber(sacrificedText, money.InvestorsManager.CurrentData.SacrificedPioneers);
            updateTextWithInfiniteNumber(sacrificedTextBack, money.InvestorsManager.CurrentData.SacrificedPioneers);
        }

        public void UpdateResetsCount(int newCount)
        {
            // "n0" groups thousands and drops decimals in the current culture; for example, 12345
            // becomes 12,345 under en-US.
            totalResetsText.text = newCount.ToString("n0");
            totalResetsTextBack.text = newCount.ToString("n0");
        }

        public void UpdateUnlocksEarned(int newUnlocksEarned)
        {
            unlocksEarnedText.text = newUnlocksEarned.ToString("n0");
            unlocksEarnedTextBack.text = newUnlocksEarned.ToString("n0");
        }

        private void updateTextWithInfiniteNumber(Text textComp, InfiniteNumber value)
        {
            // Amounts below 1000 print whole, so 999 stays 999; from exactly 1000 on, the second
            // branch with the "n2" format is used.
            if (value.Amount < 1000) // than print the whole number
            {
                textComp.text = value.ToStringMinimal(string.Empty, true, 3);
            }
            else
            {
                textComp.text = value.ToStringMinimal("n2", false, 3);
            }
        }

        public void UpdateScore(ObscuredDouble newScore)
        {
            // Rounds the score to a whole number with thousands separators; for example, 1234.6
            // shows as 1,235 under en-US.
            scoreText.text = newScore.ToString("n0");
            scoreTextBack.text = newScore.ToString("n0"); // back text for 3D effect
        }

        #endregion PublicMethods
    }
}
