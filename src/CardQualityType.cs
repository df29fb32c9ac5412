namespace WildWestSaga
{
    /// <summary>
    /// Card qualities from the most common to the rarest. The values index per-quality arrays
    /// (card amounts, chances, daily purchases), so the order matters.
    /// </summary>
    public enum CardQualityType
    {
        Plain,
        Special,
        Unique,
        Master
    }
}
