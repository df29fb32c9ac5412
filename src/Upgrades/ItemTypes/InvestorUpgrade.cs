using System;

namespace WildWestSaga.Upgrades.ItemTypes
{
    /// <summary>
    /// An upgrade bought with pioneers. Profit_Multiplier multiplies the profit by Value,
    /// Extra_Shops adds Value free levels and Investor_Effectiveness adds Value to the
    /// effectiveness of each pioneer.
    /// </summary>
    [Serializable]
    public class InvestorUpgrade
    {
        public string Name;
        public double Cost;
        public InvestorUpgradeType IUType;
        public double Value;
        /// <summary>
        /// Slot (0-9) of the business in the area, or -1 for every business.
        /// </summary>
        public int BusinessIndex;
    }
}
