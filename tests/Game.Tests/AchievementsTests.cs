using System.Collections.Generic;
using Achievements;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga;
using WildWestSaga.HeroicDeeds;
using Xunit;

namespace Game.Tests
{
    public class AchievementsTests
    {
        /// <summary>
        /// A fresh manager, not Instance, so each test starts with no progress and no handlers from
        /// other tests.
        /// </summary>
        static AchievementsManager newManager()
        {
            AchievementsManager manager = new AchievementsManager();
            manager.Initialise();
            return manager;
        }

        [Fact]
        public void ProgressAcrossSeveralGoalsReachesStagesAndTrophiesOnce()
        {
            AchievementsManager manager = newManager();
            List<AchievementIds> stages = new List<AchievementIds>();
            List<string> trophies = new List<string>();
            manager.StageChangedEvent += (IAchievementData achD) => stages.Add(achD.GetId());
            manager.EarnedTrophyEvent += (AchievementIds id, string tier, double progress) => trophies.Add(id + " " + tier);

            // 122 passes the goals 2 ... 122: stages 0 to 13, with Bronze at 5 and Silver at 13.
            IAchievementData tap = manager.GetAchievement(AchievementIds.Tap_Achievements);
            tap.SetProgress(122);
            // The same progress again must change nothing: the asserts below expect one stage
            // change and each trophy once.
            tap.SetProgress(122);

            Assert.Equal(14, tap.GetStagesReached());
            // One event for the whole jump of 14 stages, not one per stage.
            Assert.Equal(new[] { AchievementIds.Tap_Achievements }, stages);
            Assert.Equal(new[] { "Tap_Achievements Bronze", "Tap_Achievements Silver" }, trophies);
            Assert.Equal(2, manager.GetTrophiesEarned().Count);
        }

        [Fact]
        public void ClaimedStagesMovePerfectionist()
        {
            AchievementsManager manager = newManager();
            List<AchievementIds> stages = new List<AchievementIds>();
            manager.StageChangedEvent += (IAchievementData achD) => stages.Add(achD.GetId());
            IAchievementData tap = manager.GetAchievement(AchievementIds.Tap_Achievements);
            tap.SetProgress(3);
            // Progress 3 reaches only two stages, so the third claim has nothing left to claim.
            tap.ClaimStage();
            tap.ClaimStage();
            tap.ClaimStage();

            // The claims alone move Perfectionist: 2 claimed stages pass its first goal, 2.
            Assert.Equal(2, tap.GetStagesClaimed());
            Assert.Equal(2, manager.StagesCompleted);
            Assert.Equal(1, manager.GetAchievement(AchievementIds.Perfectionist).GetStagesReached());
            Assert.Contains(AchievementIds.Perfectionist, stages);
        }

        [Fact]
        public void LoadingASavedCopyKeepsCallbacksAndTotals()
        {
            AchievementsManager played = newManager();
            played.GetAchievement(AchievementIds.Tap_Achievements).SetProgress(11);
            played.GetAchievement(AchievementIds.Tap_Achievements).ClaimStage();
            played.GetAchievement(AchievementIds.Tap_Achievements).ClaimStage();
            played.GetAchievement(AchievementIds.Tap_Achievements).ClaimStage();
            // Only the achievements' array is saved; the load below gets no manager state.
            string saved = JsonConvert.SerializeObject(played.Achievements);

            AchievementsManager manager = newManager();
            List<AchievementIds> stages = new List<AchievementIds>();
            manager.StageChangedEvent += (IAchievementData achD) => stages.Add(achD.GetId());
            // The loaded objects replace the manager's own, so the load must hook its callbacks
            // onto them.
            manager.LoadAchievements(JsonConvert.DeserializeObject<AchievementDataDouble[]>(saved));

            IAchievementData tap = manager.GetAchievement(AchievementIds.Tap_Achievements);
            Assert.Equal(6, tap.GetStagesReached());
            Assert.Equal(3, manager.StagesCompleted);
            // The total must come out the same after a load, though the saved array does not carry
            // it.
            Assert.Equal(35 * 20 + 8 + 1 + 1, manager.StagesTotal);
            // The claims moved Perfectionist before the save (goals 2 and 3): the load raises no stage.
            Assert.Equal(2, manager.GetAchievement(AchievementIds.Perfectionist).GetStagesReached());
            // A load must not raise stage changes for stages already reached before the save.
            Assert.Empty(stages);

            // 15 passes a further goal, so the loaded object still raises the event through the
            // manager.
            tap.SetProgress(15);
            Assert.Equal(new[] { AchievementIds.Tap_Achievements }, stages);
            Assert.Same(tap, manager.Achievements[(int)AchievementIds.Tap_Achievements]);
        }
    
        [Fact]
        public void BannerShowsTheDeedAndItsIconForAStageChange()
        {
            // AchievementsManager.Instance and the engine loop are shared, so both start afresh
            // here.
            EngineLoop.Reset();
            HeroicDeedsIcons icons = ScriptableObject.CreateInstance<HeroicDeedsIcons>();
            for (int i = 0; i < icons.DeedsIcons.Length; i++)
            {
                icons.DeedsIcons[i] = new Sprite();
            }
            Text text = new GameObject("Description").AddComponent<Text>();
            Image icon = new GameObject("Icon").AddComponent<Image>();
            GameObject banner = new GameObject("Notification");
            RectTransform rect = banner.AddComponent<RectTransform>();
            // 250 is where the banner waits hidden; it slides to 0 to show and back after its
            // time.
            rect.anchoredPosition3D = new Vector3(0, 250, 0);
            // The banner stays inactive until its fields are set, so the handler's start-up code
            // sees them.
            banner.SetActive(false);
            NotificationHandler handler = banner.AddComponent<NotificationHandler>();
            Fields.Set(handler, "descriptionTxt", text);
            Fields.Set(handler, "iconImg", icon);
            Fields.Set(handler, "achievementIcons", icons);
            banner.SetActive(true);

            AchievementsManager.Instance.Initialise();
            AchievementsManager.Instance.GetAchievement(AchievementIds.Piano_Player).SetProgress(13);

            Assert.Equal("Deed Unlocked! Honky Tonk Around The Clock stage 6", text.text);
            Assert.Same(icons.DeedsIcons[(int)AchievementIds.Piano_Player], icon.sprite);
            EngineLoop.Run(0.5f);
            Assert.Equal(0, rect.anchoredPosition3D.y);
            EngineLoop.Run(3f);
            Assert.Equal(250, rect.anchoredPosition3D.y);
            // Nothing must log an error over the frames of the slide in and out.
            Assert.Empty(EngineLoop.Errors);
        }
    }
}
