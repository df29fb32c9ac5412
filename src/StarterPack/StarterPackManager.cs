using UnityEngine;

namespace WildWestSaga.StarterPack
{
    /// <summary>
    /// Keeps the starter-pack offer's state: the offer step and the tick when showing the offer
    /// ends. A new game sets both to 0.
    /// </summary>
    public class StarterPackManager : MonoBehaviour
    {
        public int Step { get; private set; }

        public long EndShowOfferTs { get; private set; }

        public void SetUp(int step, long endOfferTs)
        {
            Step = step;
            EndShowOfferTs = endOfferTs;
        }
    }
}
