using System;
using System.Collections.Generic;

namespace Achievements
{
    /// <summary>
    /// A heroic deed with double progress. Stage k (0-based) is reached once the progress is at
    /// least goals[k]; a trophy key is such a stage index. Only Id, Progress, StagesReached and
    /// StagesClaimed go into the save; the stage data comes from Setup and the callbacks stay on
    /// the live object.
    /// </summary>
    [Serializable]
    public class AchievementDataDouble : IAchievementData
    {
        public AchievementIds Id;
        public double Progress;
        public int StagesReached;
        public int StagesClaimed;

        private string[] titles = new string[0];
        private int[] goals = new int[0];
        private Dictionary<int,string> trophies = new Dictionary<int, string>();
        private double[] progressRewards = new double[0];

        private AchievementsManager.ActionAchievement stageReachedCallback;
        private AchievementsManager.ActionAchievement stageClaimedCallback;
        private AchievementsManager.ActionTrophy trophyEarnedCallback;

        public AchievementDataDouble()
        {
        }

        public AchievementDataDouble(AchievementIds id)
        {
            Id = id;
        }

        public void Setup(AchievementIds achievementId, string[] titles, string[] descriptions, int[] goals, Dictionary<int,string> trophies, double[] progressRewards)
        {
            Id = achievementId;
            this.titles = titles;
            this.goals = goals;
            this.trophies = trophies;
            this.progressRewards = progressRewards;
        }

        #region Callbacks

        public void AddStageReachedCallback(AchievementsManager.ActionAchievement callback)
        {
            stageReachedCallback += callback;
        }

        public void AddStageClaimedCallback(AchievementsManager.ActionAchievement callback)
        {
            stageClaimedCallback += callback;
        }

        public void AddTrophyEarnedCallback(AchievementsManager.ActionTrophy callback)
        {
            trophyEarnedCallback += callback;
        }

        #endregion

        #region Progress

        public void SetProgress(double progress)
        {
            Progress = progress;
            checkStages();
        }

        public void IncrementByOne()
        {
            SetProgress(Progress + 1);
        }

        public void AddProgress(double amount)
        {
            SetProgress(Progress + amount);
        }

        /// <summary>
        /// The state is updated before any callback runs: the Perfectionist recount calls
        /// SetProgress again from inside the stage-reached callback, and that second call must
        /// find nothing new.
        /// </summary>
        void checkStages()
        {
            int reached = 0;
            while (reached < goals.Length && Progress >= goals[reached])
            {
                reached++;
            }
            if (reached <= StagesReached)
            {
                return;
            }
            int previous = StagesReached;
            StagesReached = reached;

            for (int k = previous; k < reached; k++)
            {
                if (trophies.ContainsKey(k) && trophyEarnedCallback != null)
                {
                    trophyEarnedCallback(Id, trophies[k], Progress);
                }
            }
            if (stageReachedCallback != null)
            {
                stageReachedCallback(this);
            }
        }

        public void ClaimStage()
        {
            if (StagesClaimed >= StagesReached)
            {
                return;
            }
            StagesClaimed++;
            if (stageClaimedCallback != null)
            {
                stageClaimedCallback(this);
            }
        }

        /// <summary>
        /// Keeps this object's stage data and callbacks.
        /// </summary>
        public void LoadProgress(AchievementDataDouble saved)
        {
            Progress = saved.Progress;
            StagesReached = saved.StagesReached;
            StagesClaimed = saved.StagesClaimed;
        }

        #endregion

        #region Queries

        public AchievementIds GetId()
        {
            return Id;
        }

        public int GetStagesReached()
        {
            return StagesReached;
        }

        public int GetStagesClaimed()
        {
            return StagesClaimed;
        }

        public int GetStagesCount()
        {
            return goals.Length;
        }

        public string GetPastTitle()
        {
            return titles[Math.Max(StagesReached - 1, 0)];
        }

        public double GetClaimedReward()
        {
            return StagesClaimed > 0 ? progressRewards[StagesClaimed - 1] : 0;
        }

        public List<TrophyInfo> GetTrophiesReached()
        {
            return getTrophiesBelow(StagesReached);
        }

        public List<TrophyInfo> GetTrophiesAll()
        {
            return getTrophiesBelow(int.MaxValue);
        }

        List<TrophyInfo> getTrophiesBelow(int stage)
        {
            List<TrophyInfo> result = new List<TrophyInfo>();
            foreach (KeyValuePair<int,string> trophy in trophies)
            {
                if (trophy.Key < stage)
                {
                    result.Add(new TrophyInfo(Id, trophy.Value));
                }
            }
            return result;
        }

        #endregion
    }
}
