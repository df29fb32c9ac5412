/*
 * Asset holding, for each area, the AreaBusinesses asset that lists that area's business ids.
 */
using UnityEngine;

namespace WildWestSaga.Businesses
{
    [CreateAssetMenu(menuName = "Businesses/AllAreaBusinesses")]
    public class AllAreaBusinesses : ScriptableObject
    {
        [Tooltip("Business ids for each area.")]
        public AreaBusinesses[] Areas;
    }
}
