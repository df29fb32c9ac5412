namespace WildWestSaga
{
    /// <summary>
    /// One pool of a timed bonus: Multiplier applies to profits until EndTs (UTC ticks). Source
    /// names the bonus: "dancer" (ads), "piano" (profit booster) or "sack".
    /// </summary>
    public class TimestampBonus
    {
        #region Variables
        public long EndTs;
        public float Multiplier;
        public string Source;
        #endregion Variables

        public TimestampBonus(long endTs, float multiplier, string source)
        {
            EndTs = endTs;
            Multiplier = multiplier;
            Source = source;
        }
    }
}
