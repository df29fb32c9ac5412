/*
 * Asset storing one area's unlock data as an array of CollectorLevelBonuses, set in the inspector.
 */
using UnityEngine;

namespace WildWestSaga.Businesses
{
    [CreateAssetMenu(menuName = "Businesses/Unlocks/AreaBusinessesUnlocks")]
    public class AreaBusinessesUnlocks : ScriptableObject
    {
        [Tooltip("Contains reference to unlock levels for businesses [0-9] and all businesses.")]
        public CollectorLevelBonuses[] BusinessesUnlocks;
    }
}
