/*
 * Asset holding the business ids of one area, with ten slots by default.
 */
using UnityEngine;

namespace WildWestSaga.Businesses
{
    [CreateAssetMenu(menuName = "Businesses/AreaBusinesses")]
    public class AreaBusinesses : ScriptableObject
    {
        [Tooltip("Business ids for area.")]
        public int[] BusinessesIds = new int[10];
    }
}
