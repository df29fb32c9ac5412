using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga;
using Xunit;

namespace Game.Tests
{
    // The businesses, outlaws and upgrades, saving, pausing, the town reset and the era background,
    // run from the start as a player runs them.
    public class EconomyJobTests : PlayerSession
    {
        /// <summary>
        /// The ObscuredPrefs key that the game's last save is kept under.
        /// </summary>
        const string LAST_SAVE = "dfjaldfj";

        /// <summary>
        /// Read anew on each use, so it always shows the latest save.
        /// </summary>
        static JObject save => JObject.Parse(ObscuredPrefs.GetString(LAST_SAVE));

        [Fact]
        public void LoadingAgainAppliesTheBoughtPioneerUpgradeOnce()
        {
            GameManager gm = Start();
            var pioneers = gm.GetMoneyHandler().InvestorsManager;
            // Enough pioneers to buy the upgrade; the pause saves the game with it bought.
            pioneers.CurrentData.CurrentPioneers.SetAmount(20000);
            Run("click UpgradesManager.BuyUpgrade Investor 3", "pause");
            double effectiveness = pioneers.GetPioneersEffectiveness();

            gm.LoadFile(LAST_SAVE);
            // Loaded twice: the upgrade's effect must not stack.
            gm.LoadFile(LAST_SAVE);

            Assert.Equal(effectiveness, pioneers.GetPioneersEffectiveness());
        }

        [Fact]
        public void RunTheBusinesses()
        {
            GameManager gm = Start();
            // A little over the first business's one-second cycle, so one collect gives $1.
            Run("wait 1.1", "click BusinessHandler[0].Collect");
            Assert.Contains("MoneyHandler.cashText: $ 1.00", Screen);
            Assert.Contains("StatisticsController.sessionCityText: 1", Screen);

            // Enough cash for every level bought below.
            gm.GetMoneyHandler().SetCash(1e15);
            // x10 levels a click: 31 passes the unlock level 25, which doubles the profit.
            Run("click LevelUpSetsHandler.NextSet", "click BusinessHandler[0].LevelUp", "click BusinessHandler[0].LevelUp", "click BusinessHandler[0].LevelUp");
            // 31 levels at $1, doubled by the unlock: $62.
            Assert.Contains("BusinessHandler[0].profitText: $ 62.00", Screen);
            Assert.Contains("BeltHandler.profitText: $ 62.00 /sec", Screen);
            Assert.Contains("StatisticsController.unlocksEarnedText: 1", Screen);

            Assert.False(Find<ResetButtonHandler>().GetComponent<Button>().interactable);
            // The reset opens only after the other nine businesses are levelled too and a second
            // passes.
            Run(Enumerable.Range(1, 9).Select(i => "click BusinessHandler[" + i + "].LevelUp").Append("wait 1.1").ToArray());
            Assert.True(Find<ResetButtonHandler>().GetComponent<Button>().interactable);
            Assert.Matches(@"ResetCounterHandler.showTimeTxt: 00:00:\d\d", Screen);
        }

        [Fact]
        public void HireOutlawsBuyUpgradesAndTheEZUpgrader()
        {
            GameManager gm = Start();
            gm.GetMoneyHandler().SetCash(11000);
            Run("click UpgradesManager.BuyUpgrade Cash 0", "click OutlawHandler[0].buyRequest", "click PopUpManager.popUp.YesPressed", "wait 1.1");
            // The manager collects the business by itself, at three times the profit.
            double cash = gm.GetMoneyHandler().Cash.Amount;
            // Some whole cycles were collected, each worth three times the profit.
            Assert.True(cash > 0 && cash % 3 == 0, "cash " + cash);

            gm.GetMoneyHandler().InvestorsManager.CurrentData.CurrentPioneers.SetAmount(1110);
            Run("click UpgradesManager.BuyUpgrade Investor 0", "click OutlawHandler[30].BuyManager", "click OutlawHandler[10].BuyManager");
            Assert.Contains("BusinessHandler[0].profitText: $ 9.00", Screen);
            Assert.Contains("BeltHandler.profitText: $ 0.90 /sec", Screen); // Penny: ten times the cycle
            Assert.True(Find<EZUpgradeHandler>().gameObject.activeSelf);
            // Only the first outlaw was hired, and the save records it.
            Assert.Equal(new[] { true, false }, save["managers"].ToObject<bool[]>().Take(2));
        }

        [Fact]
        public void SavesOnPauseQuitAndEverySaveFreqAndRevertsATamperedClock()
        {
            GameManager gm = Start();
            MoneyHandler money = gm.GetMoneyHandler();
            money.SetCash(100);
            // The pause saves at once, and the quit below does too.
            Run("pause", "resume");
            Assert.Equal(100, (double)save["cash"]);
            money.SetCash(200);
            EngineLoop.SendApplicationQuit();
            Assert.Equal(200, (double)save["cash"]);

            // The autosave comes due; the next one only saveFreqInSec later.
            Fields.Set(gm, "nextTsToSave", 0L);
            money.SetCash(300);
            Run("wait 0.1");
            money.SetCash(400);
            Run("wait 0.2");
            // The 400 set after the autosave is not saved within 0.2 s, as the next autosave is
            // only saveFreqInSec later.
            Assert.Equal(300, (double)save["cash"]);

            // The clock was turned back: the save is from the future.
            JObject future = save;
            // An hour ahead of now.
            future["lastSaveTs"] = DateTime.UtcNow.Ticks + TimeSpan.TicksPerHour;
            ObscuredPrefs.SetString(LAST_SAVE, future.ToString());
            // Starting again loads the save from the future, which must revert to the last reset:
            // cash 0.
            gm = Start();
            Assert.Equal(0, gm.GetMoneyHandler().Cash.Amount);
            Assert.Contains("It seems that the machine's clock has changed. The game will be loaded to the last reset.", Screen);
        }

        [Fact]
        public void ResumeCreditsTheTimeAwayWithTheBonusPools()
        {
            GameManager gm = Start();
            gm.GetMoneyHandler().SetCash(1000);
            UnityEngine.Random.InitState(5); // the sack gives the x2 boost for ten minutes
            Run("click OutlawHandler[0].BuyManager", "click AdsPanelHandler.WatchAd", "click ProfitBoosterHandler.PlayPiano", "click SackBonusHandler.OpenSack", "pause");

            // An hour away: the pause and every timestamp move an hour back.
            long hour = TimeSpan.TicksPerHour;
            // The profits timestamp is private, so it is moved through Fields.
            Fields.Set(gm, "RegisterProfitsLastTS", Fields.Get<long>(gm, "RegisterProfitsLastTS") - hour);
            gm.progressData.businessesCollectTimestamps = gm.progressData.businessesCollectTimestamps.Select(t => t - hour).ToArray();
            gm.progressData.AdsData.AdExpirationTs -= hour;
            gm.progressData.ProfitBooster.LastProfitSurgeTs -= hour;
            var sack = Find<WildWestSaga.SackBonus.SackBonusHandler>();
            // The sack's end time is moved back through reflection.
            typeof(WildWestSaga.SackBonus.SackBonusHandler).GetProperty("ActiveBonusEndTs").SetValue(sack, sack.ActiveBonusEndTs - hour);
            double before = gm.GetMoneyHandler().Cash.Amount;
            // Paused, the sack's Update doesn't run to end its boost.
            Run("wait 0.1", "resume");

            // 1 a second: x2 dancer and x2 piano for the hour, x2 sack for its first ten minutes.
            Assert.InRange(gm.GetMoneyHandler().Cash.Amount - before, 16780, 16810);
            Assert.Contains("[window] OfflineProfitHandler.window", Screen);
        }

        [Fact]
        public void ResetTheTownFreeAndWithGoldIntoANewArea()
        {
            GameManager gm = Start();
            Player player = Server.Players[PlayerInfo.GetId()];
            // The server answers on other threads, so its players are changed under its lock.
            lock (Server.Players)
                Server.Players["child-" + player.Id] = new Player { Id = "child-" + player.Id, ParentUid = player.Uid, ResetTimes = { DateTime.UtcNow } };

            // The wait gives the server time to answer the reset.
            Run("click GameManager.RequestFreeReset", "wait 0.3");
            // The server records the reset once.
            Assert.Single(player.ResetTimes);
            Assert.Contains("StatisticsController.totalResetsText: 1", Screen);
            Assert.True(Find<WildWestSaga.Cards.CardsManager>().CardAmounts.Sum() > 0);
            Assert.Contains("You earned 20 gold from your adopted children.", Screen);
            Assert.Contains("[window] GameManager.movieRaycastBlocker", Screen);

            // The last city of the area: a gold reset (20 gold into area 1) goes on to the next area.
            gm.GetMoneyHandler().InvestorsManager.CurrentData.CityIndex = GameProgressStatics.CITIES_PER_AREA - 1;
            Run("click PopUpManager.popUp.YesPressed", "click GameManager.RequestGoldReset", "wait 0.3");
            Assert.Equal(2, player.ResetTimes.Count);
            // The gold reset takes the 20 gold the children gave.
            Assert.Equal(0, gm.GetShopManager().CurrentGold);
            // The next area starts from its first business again.
            Assert.Contains("BusinessHandler[0].nameText: Cattle Ranch", Screen);
            Assert.Equal("bg_001", Find<BackgroundHandler>().GetComponent<Image>().sprite.name);
        }

        [Fact]
        public void ANewAreaShowsItsEraBackground()
        {
            Start();
            EngineLoop.SendApplicationQuit();
            JObject inArea1 = save;
            // The first city of area 1.
            inArea1["cityIndex"] = GameProgressStatics.CITIES_PER_AREA;
            ObscuredPrefs.SetString(LAST_SAVE, inArea1.ToString());

            Start();
            Assert.Equal("bg_001", Find<BackgroundHandler>().GetComponent<Image>().sprite.name);
        }
    }
}
