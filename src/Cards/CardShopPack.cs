namespace WildWestSaga.Cards
{
    /// <summary>
    /// The card packs of the card shop. The values index GameManager's cardsPackChances.
    /// </summary>
    public enum CardShopPack
    {
        Bronze,
        Silver,
        Gold
    }
}
