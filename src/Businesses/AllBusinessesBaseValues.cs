/*
 * Asset that gathers the CollectorBaseValues of all businesses in one array.
 */
using UnityEngine;

namespace WildWestSaga.Businesses
{
    [CreateAssetMenu(menuName = "Businesses/AllBusinessesBaseValues")]
    public class AllBusinessesBaseValues : ScriptableObject
    {
        public CollectorBaseValues[] BaseValues;
    }
}
