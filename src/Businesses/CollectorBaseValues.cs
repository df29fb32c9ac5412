using UnityEngine;

namespace WildWestSaga.Businesses
{
    /// <summary>
    /// Base values of one business. Level n+1 costs BaseCost * CostGrowth^n; each level earns
    /// BaseProfit per cycle of CycleTime seconds.
    /// </summary>
    [CreateAssetMenu(menuName = "Businesses/CollectorBaseValues")]
    public class CollectorBaseValues : ScriptableObject
    {
        public string BusinessName;
        public double BaseCost;
        public double CostGrowth;
        public double BaseProfit;
        [Tooltip("Seconds of one cycle.")]
        public double CycleTime;
    }
}
