using System;

namespace WildWestSaga
{
    /// <summary>
    /// A list of integers that can be set in the inspector, e.g. the rarity chances of one card pack.
    /// </summary>
    [Serializable]
    public class IntegerList
    {
        public int[] Numbers;
    }
}
