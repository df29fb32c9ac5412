using Achievements;
using WildWestSaga.ScriptManagers;

namespace WildWestSaga.HeroicDeeds {
    /// <summary>
    /// Joins the heroic deeds of AchievementsManager to the game: a claimed stage pays its
    /// progress reward in cash.
    /// </summary>
    public class HeroicDeedsManager : ManagerBase {

        /// <summary>
        /// Called once the managers are initialised, so the money handler is set.
        /// </summary>
        public void SetUp() {
            AchievementsManager.Instance.StageClaimedEvent += onStageClaimed;
        }

        /// <summary>
        /// After a load: re-checks every deed's stages against its loaded progress, so a stage
        /// that the progress reaches is raised as reached.
        /// </summary>
        public void CheckIfHasUnlocked() {
            foreach (AchievementDataDouble deed in AchievementsManager.Instance.Achievements) {
                deed.SetProgress(deed.Progress);
            }
        }

        /// <summary>
        /// A deed's claim button: claims its next reached stage.
        /// </summary>
        public void ClaimStage(int achievementId) {
            AchievementsManager.Instance.GetAchievement((AchievementIds)achievementId).ClaimStage();
        }

        private void onStageClaimed(IAchievementData deed) {
            moneyHandler.AddCash(deed.GetClaimedReward());
        }
    }
}
