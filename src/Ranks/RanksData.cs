using System.Collections.Generic;

namespace WildWestSaga.Ranks
{
    /// <summary>
    /// The rows loaded for one category, keyed by rank, and the range of ranks they cover.
    /// </summary>
    public class RanksData
    {
        public List<KeyValuePair<int, RankInfo>> Ranks { get; private set; }
        public int RankMin { get; set; }
        public int RankMax { get; set; }
        public int LastTargetRank { get; set; }
        public float LastNormalizedPosition { get; set; }

        public RanksData()
        {
            InitRanksData();
        }

        /// <summary>
        /// Empties the rows; the range becomes empty (min above max), so any rank is outside it.
        /// </summary>
        public void InitRanksData()
        {
            Ranks = new List<KeyValuePair<int, RankInfo>>();
            RankMin = int.MaxValue;
            RankMax = 0;
        }
    }
}
