using System;

namespace Achievements
{
    /// <summary>
    /// One trophy tier ("Bronze", "Silver" or "Gold") of a deed and the stage it comes with.
    /// </summary>
    [Serializable]
    public class TrophyInfo
    {
        public AchievementIds AchievementId;
        public string TrophyType;
        public int Stage;

        public TrophyInfo(AchievementIds achievementId, string trophyType, int stage)
        {
            AchievementId = achievementId;
            TrophyType = trophyType;
            Stage = stage;
        }
    }
}
