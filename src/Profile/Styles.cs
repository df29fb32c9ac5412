namespace WildWestSaga.Profile
{
    /// <summary>
    /// The character style of the art. Female is the default (0) and the starting style.
    /// </summary>
    public enum Styles
    {
        Female,
        Male
    }
}
