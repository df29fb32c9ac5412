/*
 * Asset holding one AreaBusinessesUnlocks per area, each with that area's business unlock levels.
 */
using UnityEngine;

namespace WildWestSaga.Businesses
{
    [CreateAssetMenu(menuName = "Businesses/Unlocks/AllAreasBusinessesUnlocks")]
    public class AllAreasBusinessesUnlocks : ScriptableObject
    {
        [Tooltip("Contains reference to unlock levels of all areas.")]
        public AreaBusinessesUnlocks[] BusinessesUnlocks;
    }
}
