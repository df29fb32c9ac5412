using UnityEngine;

namespace WildWestSaga.Businesses
{
    /// <summary>
    /// Unlock levels of one business (or of all businesses together) and the profit multiplier
    /// that passing each one earns.
    /// </summary>
    [CreateAssetMenu(menuName = "Businesses/Unlocks/CollectorLevelBonuses")]
    public class CollectorLevelBonuses : ScriptableObject
    {
        [Tooltip("Unlock levels, lowest first.")]
        public int[] Levels;
        [Tooltip("Profit multiplier earned at each unlock level.")]
        public double[] Multipliers;
    }
}
