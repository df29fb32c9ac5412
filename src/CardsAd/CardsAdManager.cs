using UnityEngine;

namespace WildWestSaga.CardsAd
{
    /// <summary>
    /// The bonuses of the card ads: how many cards an ad gives, and which tier of quality chances
    /// they are drawn with. The shop's PaysBetter and IncreaseAdChances boosters raise them.
    /// </summary>
    public class CardsAdManager : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action BoughtBooster;

        #endregion

        [Tooltip("Chances of each card quality for the cards of an ad, one list for each tier of the IncreaseAdChances booster.")]
        public IntegerList[] CardChances;

        public int CardsKept { get; private set; } = 1;

        public int ActiveChancesIndex { get; private set; }

        public void ChangeBonuses(int cardsKept, int chancesIndex)
        {
            CardsKept = cardsKept;
            ActiveChancesIndex = chancesIndex;
        }
    }
}
