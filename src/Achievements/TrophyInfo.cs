using System;

namespace Achievements
{
    /// <summary>
    /// One trophy tier ("Bronze", "Silver" or "Gold") of a deed.
    /// </summary>
    [Serializable]
    public class TrophyInfo
    {
        public AchievementIds AchievementId;
        public string TrophyType;

        public TrophyInfo(AchievementIds achievementId, string trophyType)
        {
            AchievementId = achievementId;
            TrophyType = trophyType;
        }
    }
}
