namespace WildWestSaga.Ranks
{
    /// <summary>
    /// One leaderboard entry.
    /// </summary>
    public class RankInfo
    {
        public int Rank { get; private set; }
        public string Username { get; private set; }
        public double Score { get; private set; }

        /// <summary>
        /// Values are fixed here; a new score needs a new RankInfo.
        /// </summary>
        public RankInfo(int rank, string username, double score)
        {
            Rank = rank;
            Username = username;
            Score = score;
        }
    }
}
