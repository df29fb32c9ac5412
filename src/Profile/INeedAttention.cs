namespace WildWestSaga.Profile
{
    /// <summary>
    /// A screen that can ask for the player's attention (e.g. a badge on its button).
    /// </summary>
    public interface INeedAttention
    {
        bool RequiresAttention();
    }
}
