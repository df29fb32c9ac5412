using System;

namespace WildWestSaga.Upgrades.ItemTypes
{
    /// <summary>
    /// An upgrade bought with cash. Profit_Increase multiplies the profit by Value, Time_Reduce
    /// divides the cycle time by Value, Levels_Increase adds Value free levels and
    /// Investor_Effectiveness adds Value to the effectiveness of each pioneer.
    /// </summary>
    [Serializable]
    public class CashUpgrade
    {
        public string Name;
        public double Cost;
        public UpgradeType UType;
        public float Value;
        /// <summary>
        /// Slot (0-9) of the business in the area, or -1 for every business.
        /// </summary>
        public int BusinessIndex;
    }
}
