using System;

namespace WildWestSaga.IAP
{
    /// <summary>
    /// One shop item: a booster bought with gold (GoldCost) or gold bought with money
    /// (GoldAmount, id is the store's product id).
    /// </summary>
    [Serializable]
    public class ShopItemData
    {
        public string id;
        public string description;
        // long description; "{x}" stands for a value that GameManager fills in
        public string DescriptionExtended;
        // item parameter, e.g. the hours of profits for MakeItRain
        public float AdditionalValue;
        public int GoldCost;
        public int GoldAmount;
    }
}
