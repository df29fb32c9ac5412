namespace WildWestSaga.Upgrades.ItemTypes
{
    /// <summary>
    /// What a pioneer (investor) upgrade changes.
    /// </summary>
    public enum InvestorUpgradeType
    {
        Profit_Multiplier,
        Extra_Shops,
        Investor_Effectiveness
    }
}
