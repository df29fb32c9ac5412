namespace WildWestSaga.Upgrades.ItemTypes
{
    /// <summary>
    /// What a gold upgrade gives.
    /// </summary>
    public enum GoldUpgradeType
    {
        TimeWarp,
        Flux,
        InvestorEffectiveness,
        Multiplier,
        Ads
    }
}
