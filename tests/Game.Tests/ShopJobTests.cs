using System;
using System.IO;
using System.Linq;
using Achievements;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga;
using WildWestSaga.Cards;
using Xunit;

namespace Game.Tests
{
    // The shop's, the cards', the bonuses' and the heroic deeds' work, run from the start as a
    // player runs them.
    public class ShopJobTests : PlayerSession
    {
        /// <summary>
        /// Parsed again from prefs on every use, so each read sees the latest save.
        /// </summary>
        static JObject save => JObject.Parse(ObscuredPrefs.GetString("dfjaldfj"));

        [Fact]
        public void MakeItRainBoughtWithGoldCreditsTheProfitItsDescriptionStates()
        {
            GameManager gm = Start();
            // 30 gold, the price this test spends down to the 0 checked below.
            gm.GetShopManager().SetGold(30, 0, 0);
            // Each test first answers No to the pop-up the launch leaves open.
            Run("click PopUpManager.popUp.NoPressed", "click IAPManager.BuyItem MakeItRain");
            // A day at 1 $ a second.
            Assert.Contains("collect 86.40 Thousand right away", Screen);

            Run("click PopUpManager.popUp.YesPressed");
            Assert.Contains("MoneyHandler.cashText: $ 86.40 Thousand", Screen);
            Assert.Contains("ShopManager.goldText: 0", Screen);
        }

        [Fact]
        public void GoldBoughtWithMoneyGoesThroughBillingAnsweredUnpaid()
        {
            Start();
            // The unpaid answer is checked through console output, so Console.Out is captured and
            // restored in finally.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Run("click PopUpManager.popUp.NoPressed", "click IAPManager.BuyItem GoldPouch", "wait 0.3");
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("Billing: purchase of GoldPouch answered unpaid.", log.ToString());
            // No order is recorded on the server and no gold is credited.
            Assert.Empty(Server.Players[PlayerInfo.GetId()].Orders);
            Assert.Contains("ShopManager.goldText: 0", Screen);
        }

        [Fact]
        public void CardsFromAPackTheShopAGrantTheFreeCardsAnAdAndABooster()
        {
            GameManager gm = Start();
            gm.GetShopManager().SetGold(100, 0, 0);
            Run("click PopUpManager.popUp.NoPressed", "click ShopPack.BuyPack 0");
            Assert.Matches(@"EarnedCardsShowcaseManager.cardsText: You got: (\w+ #\d+, ){4}\w+ #\d+\n", Screen);

            // The second Plain card of the day costs twice the first.
            Run("click EarnedCardsShowcaseManager.CloseWindow", "click ShopPack.BuyCard 1", "click ShopPack.BuyCard 2", "click GameManager.GrantRandomCard",
                "click CardBoostButtonHandler.OpenCards", "click CardsBoostWindowManager.PickCard 0", "click CardsAdButtonHandler.WatchAd");
            Assert.Matches(@"EarnedCardsShowcaseManager.cardsText: You got: \w+ #\d+\n", Screen);
            // The four-hour booster timer has only just started.
            Assert.Matches(@"CardBoostButtonHandler.timerText: 03:59:5\d", Screen);
            Assert.DoesNotContain("BeltHandler.profitText: $ 1.00 /sec", Screen);
            // Ten cards in the save: 5 from the pack, 2 bought one at a time, 1 granted, 1 picked
            // in the booster window and 1 from the ad.
            Assert.Equal(5 + 2 + 1 + 1 + 1, save["CardAmounts"].ToObject<int[]>().Sum());

            // The booster keeps one more of the free cards from now on.
            Run("click CardsBoostWindowManager.BuyBooster KeepMoreFreeCards");
            // What is left of the 100 gold after the pack, the two cards and the booster.
            Assert.Contains("ShopManager.goldText: 20", Screen);
            // The save now holds 2 as the number of free cards to keep.
            Assert.Equal(2, (int)save["CardBoosterGetAmount"]);
            Run("click IAPManager.BuyItem GetRarerFreeCards"); // the shop asks the window's price
            Assert.Contains("(50 gold)", Screen);
        }

        [Fact]
        public void TheDancerThePianoAndTheSackRaiseTheProfitsPerSecond()
        {
            Start();
            Run("click PopUpManager.popUp.NoPressed", "click AdsPanelHandler.WatchAd");
            // Each bonus doubles the profit: 1, then 2, 4 and 8 dollars a second.
            Assert.Contains("BeltHandler.profitText: $ 2.00 /sec", Screen);
            Assert.Matches(@"AdsPanelHandler.bonusText: x2 01:59:5\d", Screen);

            Run("click ProfitBoosterHandler.PlayPiano");
            Assert.Contains("BeltHandler.profitText: $ 4.00 /sec", Screen);
            Assert.Matches(@"ProfitBoosterHandler.countdownText: x2 00:59:5\d", Screen);

            UnityEngine.Random.InitState(5); // the sack gives the x2 boost
            Run("click SackBonusHandler.OpenSack");
            Assert.Contains("BeltHandler.profitText: $ 8.00 /sec", Screen);
        }

        [Fact]
        public void PlayingFeedsTheDeedsAndTheirProgressSurvivesARestart()
        {
            GameManager gm = Start();
            gm.GetMoneyHandler().SetCash(1e6);
            gm.GetShopManager().SetGold(10, 0, 0);
            UnityEngine.Random.InitState(1); // the sack gives gold
            // Business 2 unlocked then 10 levels more; a tap on a ready business and on the piano.
            Run("click PopUpManager.popUp.NoPressed", "click BusinessHandler[1].LevelUp", "click LevelUpSetsHandler.NextSet", "click BusinessHandler[1].LevelUp",
                "wait 1.1", "click BusinessHandler[0].Collect", "click ProfitBoosterHandler.PlayPiano", "click SackBonusHandler.OpenSack",
                "click AdsPanelHandler.WatchAd", "click ShopPack.BuyCard 1", "click GameManager.RequestFreeReset", "wait 0.3");
            Func<AchievementIds, double> progress = id => ((AchievementDataDouble)AchievementsManager.Instance.GetAchievement(id)).Progress;
            var fed = new[] { AchievementIds.Tap_Achievements, AchievementIds.Piano_Player, AchievementIds.Businessman, AchievementIds.Town_Marshal,
                AchievementIds.Great_Founder, AchievementIds.Treasury_Manager, AchievementIds.Advertising, AchievementIds.Business_1_Tycoon };
            // Values are in the order of fed; Business_1_Tycoon's 11 is the unlock plus ten
            // levels.
            Assert.Equal(new double[] { 2, 3600, 1, 1, 1, 2, 1, 11 }, fed.Select(progress));
            Assert.True(progress(AchievementIds.Businesses_Net_Worth) > 10 && progress(AchievementIds.Unique_Cards_Collected) >= 1);
            Assert.Contains("NotificationHandler.descriptionTxt: Deed Unlocked! ", Screen);

            // The two taps reached the first stage: its claim pays its reward.
            double cash = gm.GetMoneyHandler().Cash.Amount;
            Run("click HeroicDeedsManager.ClaimStage " + (int)AchievementIds.Tap_Achievements);
            // The first stage of Tap_Achievements pays exactly 1e7 cash.
            Assert.Equal(cash + 1e7, gm.GetMoneyHandler().Cash.Amount);

            // The quit hook runs before the relaunch, so the same values after Start must come
            // from what the quit wrote.
            EngineLoop.SendApplicationQuit();
            Start();
            Assert.Equal(new double[] { 2, 3600, 1, 1, 1, 2, 1, 11 }, fed.Select(progress));
        }

        [Fact]
        public void AFamilyOfFiveUnlocksADeedWithItsTrophyAndBannerAndItsClaimPays()
        {
            Start();
            Player player = Server.Players[PlayerInfo.GetId()];
            lock (Server.Players)
                for (int i = 0; i < 5; i++)
                    Server.Players["child" + i + player.Id] = new Player { Id = "child" + i + player.Id, ParentUid = player.Uid };

            // The next launch's log-in tells the family's size.
            GameManager gm = Start();
            Assert.Contains("NotificationHandler.descriptionTxt: Deed Unlocked! Big House On The Prairie stage 1", Screen);
            // The icon sprite's name identifies which deed's icon is shown.
            Assert.Equal("DeedsIcons[6]", Fields.Get<UnityEngine.UI.Image>(Find<NotificationHandler>(), "iconImg").sprite.name);
            Assert.Equal("Great_Family Bronze", string.Join(",", AchievementsManager.Instance.GetTrophiesEarned().Select(t => t.AchievementId + " " + t.TrophyType)));

            double cash = gm.GetMoneyHandler().Cash.Amount;
            // "pause" lets the game write the save that is read back below.
            Run("click HeroicDeedsManager.ClaimStage " + (int)AchievementIds.Great_Family, "pause");
            Assert.Equal(cash + 1, gm.GetMoneyHandler().Cash.Amount);
            Assert.Equal(1, (int)save["AchievementsProgress"][(int)AchievementIds.Great_Family]["StagesClaimed"]);
            Assert.Empty(EngineLoop.Errors);
        }
    }
}
