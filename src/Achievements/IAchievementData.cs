namespace Achievements
{
    /// <summary>
    /// One heroic deed: its progress, the stages that progress has reached against the goals, and
    /// the stages whose reward has been claimed.
    /// </summary>
    public interface IAchievementData
    {
        AchievementIds GetId();
        /// <summary>
        /// Sets the absolute progress. Raises stage-reached once when it reaches a new stage.
        /// </summary>
        void SetProgress(double progress);
        void IncrementByOne();
        /// <summary>
        /// Adds the amount to the progress, for deeds that count a running total.
        /// </summary>
        void AddProgress(double amount);
        int GetStagesReached();
        int GetStagesClaimed();
        int GetStagesCount();
        /// <summary>
        /// Title of the last stage reached.
        /// </summary>
        string GetPastTitle();
        /// <summary>
        /// Claims the next reached stage that is not claimed yet, if there is one.
        /// </summary>
        void ClaimStage();
        /// <summary>
        /// Progress reward of the last claimed stage, 0 when none is claimed.
        /// </summary>
        double GetClaimedReward();
        void LoadProgress(AchievementDataDouble saved);
    }
}
