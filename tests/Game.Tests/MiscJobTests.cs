using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using WildWestSaga;
using WildWestSaga.Audio;
using Xunit;

namespace Game.Tests
{
    // Come-back notifications, analytics milestones, sound, the rate prompt and the exit
    // confirmation, run from the start as a player runs them.
    public class MiscJobTests : PlayerSession
    {
        static GameObject child(string name)
        {
            return Play.Scene.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).First(t => t.name == name).gameObject;
        }

        static AudioSource source(string name)
        {
            return child(name).GetComponent<AudioSource>();
        }

        // Answers the first start's sound question and closes the newspaper.
        static void closeFirstWindows(string soundAnswer)
        {
            Run("click PopUpManager.popUp." + soundAnswer, "click OfflineProfitHandler.window.Hide");
        }

        [Fact]
        public void ComeBackNotificationsAtTwoTenAndThirtyDays()
        {
            GameManager gm = Start();
            Run("pause", "resume");
            var scheduled = UTNotifications.Manager.Instance.Scheduled;
            Assert.Equal(new[] { 2, 10, 30 }, new[] { 10, 11, 12 }.Select(id => scheduled[id].triggerInSeconds / 86400));
            Assert.Contains("going downhill", scheduled[10].text);

            gm.GetMoneyHandler().SetCash(5000);
            UnityEngine.Random.InitState(5); // the sack's x2 counts for its ten minutes only
            Run("click OutlawHandler[0].BuyManager", "click SackBonusHandler.OpenSack");
            EngineLoop.SendApplicationQuit();

            Assert.Equal(3, scheduled.Count);
            Assert.Contains(" Wild Dollars are waiting", scheduled[12].text);
            Assert.Contains("173.40 Thousand", scheduled[10].text);
        }

        [Fact]
        public void BuyingACashUpgradeSendsTheLifetimeCashMilestone()
        {
            GameManager gm = Start();
            gm.GetMoneyHandler().AddCash(20000);

            Run("click UpgradesManager.BuyUpgrade Cash 0");

            Assert.Contains(UnityEngine.Analytics.Analytics.Events, e => e.name.Contains("LC001 lifetime cash"));
        }

        [Fact]
        public void PioneersCitiesCardsAndGoldSendTheirMilestonesOnceAcrossARestart()
        {
            GameManager gm = Start();
            gm.GetMoneyHandler().SetAreaProfits(1e13);
            gm.GetMoneyHandler().InvestorsManager.CurrentData.CityIndex = 5;
            gm.GetShopManager().SetGold(100, 0, 0);
            // Over a thousand pioneers claimed into the sixth city, a thousand spent, two packs of cards.
            Run("click GameManager.RequestFreeReset", "wait 0.3", "click UpgradesManager.BuyUpgrade Investor 2", "click ShopPack.BuyPack 0", "click ShopPack.BuyPack 0");
            string[] first = UnityEngine.Analytics.Analytics.Events.Select(e => e.name.Split(' ')[0]).ToArray();
            Assert.Subset(first.ToHashSet(), new[] { "1-A00LTP01", "1-A00CS01", "3-A01C01", "1-A00SP01", "4-ALLC00010", "4-TOKSP00050" }.ToHashSet());

            EngineLoop.SendApplicationQuit();
            gm = Start();
            Run("click GameManager.RequestFreeReset", "wait 0.3");
            Assert.Equal(2, gm.ResetsCounts);
            Assert.Empty(UnityEngine.Analytics.Analytics.Events.Select(e => e.name.Split(' ')[0]).Intersect(first));
        }

        [Fact]
        public void SoundFollowsTheSettingsThePianoAndPurchases()
        {
            GameManager gm = Start();
            closeFirstWindows("NoPressed");
            child("SettingsController.musicBar").GetComponent<UnityEngine.UI.Scrollbar>().value = 0.5f;
            Run("click SettingsController.OnMusicValueChanged");
            Assert.Equal(new[] { 0.5f, 0f }, new[] { "MusicControl.BaseSource", "PurchasesSfxController.purchaseAudioSrc" }.Select(s => source(s).volume));

            MusicControl music = Find<MusicControl>();
            EngineLoop.Run(20.1f);
            Assert.Equal("verse2", music.musicSection);
            Run("click ProfitBoosterHandler.PlayPiano");
            Assert.Same(music.WithPiano, AudioMixerSnapshot.active);

            Run("click RandomAudio.PlayRandomAudioClip");
            Assert.True(Find<RandomAudio>().GetComponent<AudioSource>().isPlaying);
            gm.GetMoneyHandler().AddCash(20000);
            Run("click UpgradesManager.BuyUpgrade Cash 0");
            Assert.True(source("PurchasesSfxController.purchaseAudioSrc").isPlaying);
        }

        [Fact]
        public void RatePromptOpensTheStoreAndRewardsOnReturn()
        {
            Start();
            closeFirstWindows("NoPressed");
            Find<WildWestSaga.Pioneers.PioneersManager>().CurrentData.CityIndex = 3;
            EngineLoop.Run(61);
            Assert.Contains("[window] RateGamePopUpHandler", Screen);

            Run("click RateGamePopUpHandler.YesPressed", "click RateGamePopUpHandler.RatePressed", "pause", "resume");

            Assert.Contains("market://details?id=com.belritia.wildwestsaga", Application.OpenedURLs);
            Assert.Contains("ShopManager.goldText: 5", Screen);
            Assert.True(child("RateGamePopUpHandler.thankRatePopUpGo").activeSelf);
            Run("click RateGamePopUpHandler.Hide", "key Escape");
            Assert.Contains("Are you sure you want to exit?", Screen);
        }

        [Fact]
        public void EscapeAsksToExitAndYesQuits()
        {
            Start();
            closeFirstWindows("NoPressed");

            Run("key Escape");
            Assert.Contains("Are you sure you want to exit?", Screen);

            Assert.False(Play.Program.Command("click PopUpManager.popUp.YesPressed"));
            Assert.True(EngineLoop.QuitRequested);
        }
    }
}
