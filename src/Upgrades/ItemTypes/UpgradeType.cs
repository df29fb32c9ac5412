namespace WildWestSaga.Upgrades.ItemTypes
{
    /// <summary>
    /// What a cash upgrade changes.
    /// </summary>
    public enum UpgradeType
    {
        Nothing,
        Profit_Increase,
        Time_Reduce,
        Levels_Increase,
        Investor_Effectiveness
    }
}
