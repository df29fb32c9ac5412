using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga;
using WildWestSaga.SaveLoadData;
using Xunit;

namespace Game.Tests
{
    // A new game and a continued one, run from the start as a player runs them.
    public class JobTests : PlayerSession
    {
        const string LAST_SAVE = "dfjaldfj";

        [Fact]
        public void NewGameSavesDefaultsShowsTheNewspaperAndLogsIn()
        {
            GameManager gm = Start();

            Assert.Empty(EngineLoop.Errors);
            Assert.True(ObscuredPrefs.HasKey(LAST_SAVE));
            Assert.Contains("[window] OfflineProfitHandler.window", Screen);
            Assert.NotEmpty(GameDataHandler.Instance.News);
            Assert.True(GameDataHandler.Instance.GetMapsLength() > 0);
            Assert.Equal(1, gm.progressData.familySize);
            Assert.True(Server.Players.ContainsKey(PlayerInfo.GetId()));
        }

        [Fact]
        public void ContinueRestoresTheSaveAndCreditsOfflineProfit()
        {
            GameManager gm = Start();
            gm.GetMoneyHandler().SetCash(5000);
            Run("click OutlawHandler[0].BuyManager");
            EngineLoop.SendApplicationQuit();
            // An hour away.
            JObject save = JObject.Parse(ObscuredPrefs.GetString(LAST_SAVE));
            save["lastSaveTs"] = (long)save["lastSaveTs"] - TimeSpan.TicksPerHour;
            save["businessesCollectTimestamps"] = new JArray(((JArray)save["businessesCollectTimestamps"]).Select(t => (long)t - TimeSpan.TicksPerHour));
            ObscuredPrefs.SetString(LAST_SAVE, save.ToString());

            gm = Start();

            Assert.True(gm.GetMoneyHandler().Cash.Amount >= 5000 - 1000 + 3600);
            Assert.Equal(new[] { true }, gm.progressData.managers.Take(1));
        }
    }
}
