using System;

namespace Achievements
{
    /// <summary>
    /// Saved alongside the deeds' progress. AchievementsManager creates it with 20, the stage
    /// count of a full deed.
    /// </summary>
    [Serializable]
    public class AchievementHelperData
    {
        public int StagesPerDeed;

        public AchievementHelperData(int stagesPerDeed)
        {
            StagesPerDeed = stagesPerDeed;
        }
    }
}
