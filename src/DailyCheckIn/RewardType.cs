namespace WildWestSaga.DailyCheckIn
{
    /// <summary>
    /// Gold bars, hours of profits in cash, cards, hours of the dancer's ad bonus, or hours of
    /// the piano booster.
    /// </summary>
    public enum RewardType
    {
        Gold,
        Cash,
        Cards,
        Dancer,
        Piano
    }
}
