using System;

namespace WildWestSaga.Upgrades.ItemTypes
{
    /// <summary>
    /// An upgrade bought with gold. Value is in days for TimeWarp and a multiplier otherwise.
    /// </summary>
    [Serializable]
    public class GoldUpgrade
    {
        public int Cost;
        public GoldUpgradeType GUType;
        public float Value;
    }
}
