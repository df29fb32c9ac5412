using System;
using System.Linq;
using WildWestSaga;
using WildWestSaga.Ads;
using WildWestSaga.Businesses;
using WildWestSaga.SackBonus;
using WildWestSaga.ScriptManagers;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The dancer's ad bonus, the piano, the sack and the shop, played at the start.
    /// </summary>
    public class BonusesTests : PlayerSession
    {
        private readonly GameManager game;
        private readonly BusinessesManager businesses;
        private readonly ShopManager shop;

        /// <summary>
        /// xUnit builds the class anew for each test, so each test plays a new game from the start.
        /// </summary>
        public BonusesTests()
        {
            game = Start();
            businesses = game.GetCollectorsManager();
            shop = game.GetShopManager();
        }

        [Fact]
        public void EachWatchedAdAddsAPoolAndTheBonusIsCountedBackFromTheExpiryUpToTheMax()
        {
            AdsPanelHandler ads = Find<AdsPanelHandler>();
            double baseProfit = businesses.GetProfitsPerSecond();

            // The first ad gives x2; each later one adds a pool, up to MAX_AD_BONUS.
            Run("click AdsPanelHandler.WatchAd");
            Assert.Equal(2, ads.AdBonus);
            // Compared to 9 decimal places, as the profits are doubles.
            Assert.Equal(2 * baseProfit, businesses.GetProfitsPerSecond(), 9);
            Run("click AdsPanelHandler.WatchAd");
            Assert.Equal(3, ads.AdBonus);
            Run("click AdsPanelHandler.WatchAd", "click AdsPanelHandler.WatchAd");
            Assert.Equal(AdsPanelHandler.MAX_AD_BONUS, ads.AdBonus);

            // 2 h 1 min left: the current pool is the second from the expiry
            ads.Data.AdExpirationTs = DateTime.UtcNow.Ticks + TimeSpan.FromMinutes(121).Ticks;
            // The wait lets Update count the bonus again from the new expiry.
            Run("wait 0.1");
            Assert.Equal(3, ads.AdBonus);
            // The expiry passed a tick ago: the bonus must end and profits fall back to the base.
            ads.Data.AdExpirationTs = DateTime.UtcNow.Ticks - 1;
            Run("wait 0.1");
            Assert.False(ads.IsBonusActive);
            Assert.Equal(baseProfit, businesses.GetProfitsPerSecond(), 9);
        }

        [Fact]
        public void ThePianoPlaysWhenReadyDoublesProfitsForAnHourThenCoolsDown()
        {
            ProfitBoosterHandler piano = Find<ProfitBoosterHandler>();
            double baseProfit = businesses.GetProfitsPerSecond();
            Assert.True(game.IsProfitBoosterReady());

            Run("click ProfitBoosterHandler.PlayPiano");
            Assert.True(game.isProfitBoosterActive());
            Assert.Equal(2 * baseProfit, businesses.GetProfitsPerSecond(), 9);
            long surge = piano.Data.LastProfitSurgeTs;
            // A second play while the piano is active must not restart its hour.
            Run("click ProfitBoosterHandler.PlayPiano");
            Assert.Equal(surge, piano.Data.LastProfitSurgeTs);

            // an hour has passed
            piano.Data.LastProfitSurgeTs -= TimeSpan.FromHours(1).Ticks;
            Run("wait 0.1");
            Assert.False(game.isProfitBoosterActive());
            Assert.Equal(baseProfit, businesses.GetProfitsPerSecond(), 9);
            Assert.False(game.IsProfitBoosterReady());
            // and the two hours of cooldown
            piano.Data.LastProfitSurgeTs -= TimeSpan.FromHours(2).Ticks;
            // No wait: readiness is read from the timestamp at once.
            Assert.True(game.IsProfitBoosterReady());
        }

        [Fact]
        public void TheSackGivesGoldABoostOrATenthOfTheCityProfits()
        {
            SackBonusHandler sack = Find<SackBonusHandler>();
            MoneyHandler money = game.GetMoneyHandler();
            double baseProfit = businesses.GetProfitsPerSecond();

            foreach (SackBonusHandler.RandomBonusType type in Enum.GetValues(typeof(SackBonusHandler.RandomBonusType)))
            {
                int gold;
                double cash;
                // Opens the sack until the random bonus is the wanted type; gold and cash are
                // taken before each open, so only the last open is measured.
                do
                {
                    gold = shop.CurrentGold;
                    cash = money.Cash.Amount;
                    // City profits of 1000, so the Profits bonus gives a tenth, 100.
                    money.SetCityProfits(1000);
                    Run("click SackBonusHandler.OpenSack");
                } while (sack.BonusType != type);

                switch (type)
                {
                    case SackBonusHandler.RandomBonusType.Gold:
                        Assert.Equal(gold + 2, shop.CurrentGold);
                        break;
                    case SackBonusHandler.RandomBonusType.Boost:
                        Assert.Equal(2 * baseProfit, businesses.GetProfitsPerSecond(), 9);
                        break;
                    case SackBonusHandler.RandomBonusType.Profits:
                        Assert.Equal(cash + 100, money.Cash.Amount, 9);
                        break;
                }
            }
        }

        [Fact]
        public void ABoosterIsBoughtOnlyWithEnoughGold()
        {
            // 19 is one short: 25 gold less the price leaves 5, so the booster costs 20.
            shop.SetGold(19, 0, 0);

            Run("click IAPManager.BuyItem Indefatigable");
            Assert.Contains("the pianist plays for 4 hours", Screen);
            // Confirming with too little gold must buy nothing and take no gold.
            Run("click PopUpManager.popUp.YesPressed");
            Assert.False(game.isProfitBoosterActive());
            Assert.Equal(19, shop.CurrentGold);

            shop.SetGold(25, 0, 0);
            Run("click IAPManager.BuyItem Indefatigable", "click PopUpManager.popUp.YesPressed");
            Assert.True(game.isProfitBoosterActive());
            Assert.Equal(5, shop.CurrentGold);
        }

        [Fact]
        public void GoldBoughtWithMoneyAndAnsweredUnpaidCreditsNothing()
        {
            int gold = shop.CurrentGold;

            // The wait gives the server time to answer; the unpaid answer must leave no order,
            // purchase or gold.
            Run("click IAPManager.BuyItem GoldSack", "wait 0.3");

            var player = Server.Players[WildWestSaga.PlayerInfo.GetId()];
            Assert.Empty(player.Orders);
            Assert.Empty(player.Purchases);
            Assert.Equal(gold, shop.CurrentGold);
        }
    }
}
