using UnityEngine;

namespace WildWestSaga.Ranks
{
    /// <summary>
    /// One category tab of the leaderboard (categoryId is a RanksManager.RankingType).
    /// </summary>
    public class RanksCategoryHandler : MonoBehaviour
    {
        [SerializeField] private RanksManager ranksMan;

        public Animator anim;
        public int categoryId;

        /// <summary>
        /// The tab's button.
        /// </summary>
        public void Select()
        {
            ranksMan.ChangeActiveCategory(categoryId, this);
        }
    }
}
