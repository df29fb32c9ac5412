using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga;
using WildWestSaga.Cards;
using WildWestSaga.CardsAd;
using WildWestSaga.DailyCheckIn;
using WildWestSaga.SaveLoadData;
using WildWestSaga.WindowHandlers;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Cards drawn by chances, the daily card purchases, the daily date check and the card ads.
    /// </summary>
    public class CardsTests
    {
        public CardsTests()
        {
            // Two cards of each quality, in the order Plain, Special, Unique, Master.
            EngineLoop.Reset();
            // The card paths as the server's log-in answer sends them.
            GameDataHandler.Instance.SetCardPaths(new JArray("cards/Plain/1.png", "cards/Plain/2.png", "cards/Special/3.png",
                "cards/Special/4.png", "cards/Unique/5.png", "cards/Unique/6.png", "cards/Master/7.png", "cards/Master/8.png"));
        }

        [Fact]
        public void CardsDrawnByChancesAreOnlyOfTheQualitiesThatHaveAChance()
        {
            // Chances 0, 3, 0 and 1 for the four qualities: Master comes a quarter of the time, so
            // 200 draws miss it with odds of (3/4)^200.
            List<int> cards = CardsManager.GetCardsByChances(new[] { 0, 3, 0, 1 }, 200);

            Assert.Equal(200, cards.Count);
            // Sorted and distinct, so the check does not hang on the order of the draws.
            CardQualityType[] qualities = cards.Select(CardsBoostManager.GetCardQualityType).Distinct().OrderBy(q => q).ToArray();
            Assert.Equal(new[] { CardQualityType.Special, CardQualityType.Master }, qualities);
        }

        [Fact]
        public void ResettingTheDailyPurchasesClearsEveryQualitysCount()
        {
            // DailyPurchases is static, so the test sets every quality's count itself.
            ShopPack.DailyPurchases = new[] { 2, 1, 0, 3 };

            ShopPack.ResetDailyPurchases();

            Assert.Equal(new[] { 0, 0, 0, 0 }, ShopPack.DailyPurchases);
        }

        [Fact]
        public void ADateChangeRaisesTheDailyEventOnceThoughUpdateRunsTwiceAFrame()
        {
            DailyLogInHandler handler = Fields.Add<DailyLogInHandler>(("notCollectedGo", new GameObject("badge")));
            // Yesterday's date, so the next Update sees the date change.
            Fields.Set(handler, "lastDate", DateTime.UtcNow.Date.AddDays(-1));
            int raised = 0;
            handler.EnableDailyEvent += () => ++raised;

            // GameManager's Update calls it, and the engine sends Update to the handler itself.
            handler.Update();
            // The second Update of the same frame must not raise the event again.
            EngineLoop.Frame();

            Assert.Equal(1, raised);
            Assert.Empty(EngineLoop.Errors);
        }

        [Fact]
        public void ACardAdGivesTheCardsKeptDrawnByTheActiveChances()
        {
            // Two chance lists: the test expects only Master cards, so the second one holds while
            // IncreaseAdChances is on.
            CardsAdManager adMan = Fields.Add<CardsAdManager>(("CardChances", new[] {
                new IntegerList { Numbers = new[] { 1, 0, 0, 0 } }, new IntegerList { Numbers = new[] { 0, 0, 0, 1 } } }));
            CardsManager cardsMan = Fields.Add<CardsManager>(("analytics", Fields.Add<WildWestSaga.Analytics.AnalyticsController>()));
            GameObject windowGo = new GameObject("showcase window");
            EarnedCardsShowcaseManager showcase = Fields.Add<EarnedCardsShowcaseManager>(("window", windowGo.AddComponent<GameObjectWindowHandler>()),
                ("cardsText", new GameObject("text").AddComponent<Text>()));
            CardsAdButtonHandler button = Fields.Add<CardsAdButtonHandler>(("cardAdMan", adMan), ("cardsManager", cardsMan),
                ("earnedCardsShowcaseMan", showcase), ("watchButton", new GameObject("button").AddComponent<Button>()));
            // The PaysBetter and IncreaseAdChances boosters, as GameManager applies them.
            adMan.ChangeBonuses(2, 1);

            button.WatchAd();

            // PaysBetter at 2 makes the ad give two cards.
            Assert.Equal(2, cardsMan.CardAmounts.Sum());
            // Cards 7 and 8 are the Master cards.
            Assert.Equal(2, cardsMan.CardAmounts.Skip(7).Sum());
            // One ad claimed, whatever the number of cards it gave.
            Assert.Equal(1, button.ClaimedCards);
        }
    }
}
