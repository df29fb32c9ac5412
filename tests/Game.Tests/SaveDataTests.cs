using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WildWestSaga;
using WildWestSaga.SaveLoadData;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// No PlayerSession here: these tests build handlers and numbers directly, with no launch and
    /// no server.
    /// </summary>
    public class SaveDataTests
    {
        [Fact]
        public void ProgressReadsBackWholeWhatToJsonStrWrites()
        {
            ProgressDataHandler saved = new ProgressDataHandler();
            // 1.5e200 is far beyond the range of long, so the round trip must carry cash as a
            // double.
            saved.cash = 1.5e200;
            saved.gold = 42;
            saved.username = "Calamity";
            saved.citiesSupporters = new double[] { 1, 2.5 };
            saved.managers = new bool[] { true, false };
            saved.AdsData.AdExpirationTs = 123456789L;
            saved.ProfitBooster.LastProfitSurgeTs = 987654321L;
            // Uses the manager's live achievement objects, so AchievementsManager.Instance must
            // work without a launch.
            saved.AchievementsProgress = Achievements.AchievementsManager.Instance.Achievements;
            saved.AchievementsHelper = Achievements.AchievementsManager.Instance.AchievementsHelper;
            saved.SetStyle(WildWestSaga.Profile.Styles.Male);
            saved.UpdateDailyRewardTimestamp(3, 555L);

            string json = saved.ToJsonStr();
            ProgressDataHandler loaded = new ProgressDataHandler(JObject.Parse(json));

            Assert.Equal(123456789L, loaded.AdsData.AdExpirationTs);
            Assert.Equal(987654321L, loaded.ProfitBooster.LastProfitSurgeTs);
            Assert.Equal(saved.AchievementsProgress.Length, loaded.AchievementsProgress.Length);
            Assert.NotNull(loaded.AchievementsHelper);
            // Compares the whole JSON of the reloaded handler with what was saved; a field
            // ToJsonStr writes but the constructor drops fails here.
            Assert.True(JToken.DeepEquals(JObject.Parse(json), JObject.Parse(JsonConvert.SerializeObject(loaded))));
        }

        [Fact]
        public void SaveWithoutLastSaveTsCountsAsSavedNow()
        {
            // The ticks read before and after the parse bracket the stamp given to a save that has
            // no lastSaveTs.
            long before = DateTime.UtcNow.Ticks;
            ProgressDataHandler loaded = new ProgressDataHandler(JObject.Parse("{\"cash\": 5}"));

            Assert.InRange(loaded.lastSaveTs, before, DateTime.UtcNow.Ticks);
            Assert.Equal(5, loaded.cash);
            // The input has no CardBoosterShowAmount, so 3 is the value a save without it gets.
            Assert.Equal(3, loaded.CardBoosterShowAmount);
        }

        [Fact]
        public void ToJsonStrStampsLastSaveTs()
        {
            // Starts at 0, so a reloaded value inside the window can only come from ToJsonStr's
            // own stamp.
            ProgressDataHandler saved = new ProgressDataHandler(JObject.Parse("{\"lastSaveTs\": 0}"));

            long before = DateTime.UtcNow.Ticks;
            ProgressDataHandler loaded = new ProgressDataHandler(JObject.Parse(saved.ToJsonStr()));

            Assert.InRange(loaded.lastSaveTs, before, DateTime.UtcNow.Ticks);
        }

        [Fact]
        public void ToStringMinimalAtTheEdges()
        {
            // Formatted with the current culture, so the expected text uses the running machine's
            // separators.
            string one = 1.ToString("n2");

            // Below 1000 the digits are written as they are.
            Assert.Equal("999", new InfiniteNumber(999).ToStringMinimal(string.Empty, true));
            // 1000 is where the named units begin: one followed by " Thousand".
            Assert.Equal(one + " Thousand", new InfiniteNumber(1000).ToStringMinimal("n2"));
            // At 1e300 the text is the formatted mantissa followed by "e300".
            Assert.Equal(one + "e300", new InfiniteNumber(1e300).ToStringMinimal("n2"));
        }

        [Fact]
        public void CityAreaChangesEverySixtyCities()
        {
            // 59 and 60 straddle the first boundary: cities 0 to 59 are area 0.
            Assert.Equal(0, GameProgressStatics.GetAreaIndex(59));
            Assert.Equal(1, GameProgressStatics.GetAreaIndex(60));
        }
    }
}
