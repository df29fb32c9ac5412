namespace WildWestSaga.Tutorial.Conditions
{
    /// <summary>
    /// Conditions for starting tutorials; they share the player's reset count.
    /// </summary>
    public class TutorialCondition
    {
        public static int ResetsCount { get; private set; }

        public static void UpdateResetsCount(int resetsCount)
        {
            ResetsCount = resetsCount;
        }
    }
}
