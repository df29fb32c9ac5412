using System;
using System.Collections.Generic;
using System.Linq;
using Belritia.Network;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga;
using WildWestSaga.Audio;
using WildWestSaga.Network;
using WildWestSaga.PopUp;
using WildWestSaga.Profile;
using WildWestSaga.Ranks;
using WildWestSaga.RateGame;
using WildWestSaga.SaveLoadData;
using WildWestSaga.WindowHandlers;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Builds only the objects each test needs, with no scene from play/ and no server.
    /// </summary>
    public class UiTests
    {
        [Fact]
        public void PopUpRunsItsCallbacksAndKeepsButtonTexts()
        {
            EngineLoop.Reset();
            buildPopUps();
            int yes = 0, no = 0;

            PopUpHandler popUp = PopUpManager.Instance.ShowPopUp(() => yes++, () => no++, "Sure?");
            PopUpManager.Instance.ChangeYesButtonText("OK!");
            PopUpManager.Instance.HideNoButton();
            popUp.YesPressed();
            popUp.NoPressed();

            // Yes and No each run their callback once, even with the No button hidden.
            Assert.Equal((1, 1), (yes, no));
            // Pressing a button does not hide the pop-up by itself.
            Assert.True(popUp.GetComponent<WindowHandlerBase>().IsVisible);
            Assert.Equal("Sure?", Fields.Get<Text>(popUp, "messageText").text);
            Assert.False(Fields.Get<GameObject>(popUp, "noBtn").activeSelf);

            // The next pop-up shows the No button again but keeps the changed Yes text.
            PopUpManager.Instance.ShowPopUp("Next");
            Assert.True(Fields.Get<GameObject>(popUp, "noBtn").activeSelf);
            Assert.Equal("OK!", Fields.Get<Text>(popUp, "yesBtnText").text);
            // A frame runs on each side of the key press, so the Escape is seen during a frame.
            EngineLoop.Frame();
            EngineLoop.PressKey(KeyCode.Escape);
            EngineLoop.Frame();
            Assert.False(popUp.GetComponent<WindowHandlerBase>().IsVisible);
            Assert.Empty(EngineLoop.Errors);
        }

        [Fact]
        public void BlockingPopUpStaysUntilTheCodeClosesIt()
        {
            EngineLoop.Reset();
            buildPopUps();

            // As the adapter shows "Update to continue!".
            PopUpHandler popUp = PopUpManager.Instance.ShowPopUp(null, "Update to continue!", "Please update.");
            PopUpManager.Instance.HideNoButton();
            PopUpManager.Instance.HideYesButton();
            popUp.DisableClickOnFade();
            popUp.DisableKeyboardInput();
            // With the fade click and keyboard input disabled, neither Yes, nor the fade, nor
            // Escape closes the pop-up.
            popUp.YesPressed();
            popUp.FadeClicked();
            EngineLoop.Frame();
            EngineLoop.PressKey(KeyCode.Escape);
            EngineLoop.Frame();

            Assert.True(popUp.GetComponent<WindowHandlerBase>().IsVisible);
            Assert.Equal("Update to continue!", Fields.Get<Text>(popUp, "titleText").text);
            // Only ClosePopUp closes it, and closing deactivates its object.
            PopUpManager.Instance.ClosePopUp();
            Assert.False(popUp.gameObject.activeSelf);
        }

        [Fact]
        public void HideAllClosesEveryOpenWindow()
        {
            EngineLoop.Reset();
            buildPopUps();
            var rateGo = new GameObject("RateGame");
            rateGo.AddComponent<GameObjectWindowHandler>();
            RateGamePopUpHandler rate = rateGo.AddComponent<RateGamePopUpHandler>();
            // The rate pop-up's four panel objects are set before it is shown.
            foreach (string panel in new[] { "ratePopUpGo", "commentsPopUpGo", "goRatePopUpGo", "thankRatePopUpGo" })
                Fields.Set(rate, panel, new GameObject(panel));
            int hidden = 0;
            // Counts both closings: ClosePopUp and, later, HideAll, so 2.
            PopUpManager.Instance.ShowPopUp(null, "Message").GetComponent<WindowHandlerBase>().HideWindowEvent += () => hidden++;

            Assert.True(WindowHandlerBase.HasOpenWindows());
            PopUpManager.Instance.ClosePopUp();
            Assert.False(WindowHandlerBase.HasOpenWindows());
            rate.Show();
            PopUpManager.Instance.ShowPopUp("Message");
            WindowHandlerBase.HideAll();

            Assert.False(WindowHandlerBase.HasOpenWindows());
            Assert.False(rateGo.activeSelf);
            Assert.Equal(2, hidden);
        }

        [Fact]
        public void SavedVolumesReachTheSourcesThroughTheSettingsAndTheMuteHoldsThem()
        {
            EngineLoop.Reset();
            // Created inactive, so its fields are set before Awake runs.
            SettingsController settings = inactive<SettingsController>("Settings");
            Fields.Set(settings, "musicBar", new GameObject("MusicBar").AddComponent<Scrollbar>());
            Fields.Set(settings, "sfxBar", new GameObject("SfxBar").AddComponent<Scrollbar>());
            Fields.Set(settings, "MusicMask", new GameObject("MusicMask").AddComponent<Image>());
            Fields.Set(settings, "SFXMask", new GameObject("SFXMask").AddComponent<Image>());
            AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
            AudioSource sfx = new GameObject("Sfx").AddComponent<AudioSource>();
            AudioController audio = inactive<AudioController>("Audio");
            Fields.Set(audio, "settingsCon", settings);
            Fields.Set(audio, "musicSources", new[] { music });
            Fields.Set(audio, "audioSources", new[] { sfx });
            // Activated only after its sources and settings are wired.
            audio.gameObject.SetActive(true);
            GameManagerSoundHandler sound = new GameObject("Sound").AddComponent<GameManagerSoundHandler>();
            Fields.Set(sound, "settingsCon", settings);

            sound.LoadVolumes(0.25f, 0.5f);
            Assert.Equal((0.25f, 0.5f), (music.volume, sfx.volume));

            // While muted, the bar change is stored but the sources stay at 0; unmuting applies
            // 0.25 and the new 0.75.
            audio.TemporaryMute();
            Fields.Get<Scrollbar>(settings, "sfxBar").value = 0.75f;
            settings.OnSfxValueChanged();
            Assert.Equal((0f, 0f), (music.volume, sfx.volume));
            audio.TemporaryUnmute();
            Assert.Equal((0.25f, 0.75f), (music.volume, sfx.volume));
        }

        [Fact]
        public void LeaderboardPagesMergeIntoTheRowsOnceEachAndByRank()
        {
            EngineLoop.Reset();
            GameManager game = inactive<GameManager>("GameManager");
            game.progressData = new ProgressDataHandler { username = "Dusty" };
            // RanksManager takes the player's name from GameManager.Instance, set here by
            // reflection.
            typeof(GameManager).GetProperty("Instance").SetValue(null, game);
            RanksManager ranks = inactive<RanksManager>("Ranks");
            WindowHandlerBase window = new GameObject("RanksWindow").AddComponent<GameObjectWindowHandler>();
            Fields.Set(ranks, "window", window);
            Fields.Set(ranks, "scoreHandler", new GameObject("Score").AddComponent<ScoreHandler>());
            Fields.Set(ranks, "rankPrefab", buildRankRow());
            Fields.Set(ranks, "ranksScroll", new GameObject("Scroll").AddComponent<ScrollRect>());
            RectTransform content = new GameObject("Content").AddComponent<RectTransform>();
            Fields.Set(ranks, "contentRT", content);
            Fields.Set(ranks, "viewportRT", new GameObject("Viewport").AddComponent<RectTransform>());
            RanksCategoryHandler tab = new GameObject("ScoreTab").AddComponent<RanksCategoryHandler>();
            tab.anim = tab.gameObject.AddComponent<Animator>();
            ranks.selectedCategoryTab = tab;
            ranks.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
            ranks.TopTenIcon = new GameObject("TopTenIcon").AddComponent<Image>();
            ranks.TopTenText = new GameObject("TopTenText").AddComponent<Text>();
            ranks.topTenAnim = new GameObject("TopTenAnim").AddComponent<Animator>();
            ranks.changeUsernameBtn = new GameObject("ChangeUsername").AddComponent<RectTransform>();
            ranks.gameObject.SetActive(true);
            // The fake network answers inside the call itself, so each request completes before
            // PostRequest returns.
            ranks.AssignScoreNetwork(new ScoreRequests(new Leaderboard()));

            // Ranks 10-50 around the player, then the page above them (1-10) while the view is at
            // the top.
            window.Show();
            // A second of frames, enough for both requests and their merge.
            EngineLoop.Run(1f);

            var shown = new List<int>();
            foreach (Transform row in content)
                shown.Add(int.Parse(Fields.Get<Text>(row.GetComponent<RankRowHandler>(), "rankText").text));
            // Ranks 1 to 50 once each and in order: the rank both pages hold appears only once.
            Assert.Equal(Enumerable.Range(1, 50), shown);
            Assert.Empty(EngineLoop.Errors);
        }

        /// <summary>
        /// Sixty players, "Dusty" at rank 30; each answer lists its users from the lowest rank up.
        /// </summary>
        class Leaderboard : NetworkManager
        {
            public Leaderboard() : base("http://leaderboard/") { }

            public override WWW PostRequest(string url, Dictionary<string, string> data, Action<JObject> onComplete)
            {
                int range = int.Parse(data["range"]);
                // A query by username centres on 30, "Dusty"; a query by rank centres on that
                // rank. Example: username with range 20 gives 10 to 50.
                int target = data.ContainsKey("username") ? 30 : int.Parse(data["rank"]);
                // Clamped to the sixty players: 1 to 60.
                int min = Math.Max(1, target - range), max = Math.Min(60, target + range);
                var users = new JArray();
                // Listed from max down, so the merge has to order the rows by rank itself.
                for (int rank = max; rank >= min; rank--)
                    users.Add(new JObject { ["rank"] = rank, ["username"] = rank == 30 ? "Dusty" : "p" + rank, ["score"] = 1000 - rank });
                onComplete(new JObject { ["rankings"] = new JObject { ["minRank"] = min, ["maxRank"] = max, ["target"] = target, ["users"] = users } });
                // onComplete has already run, so no WWW is returned.
                return null;
            }
        }

        static GameObject buildRankRow()
        {
            var row = new GameObject("RankRow");
            RankRowHandler handler = row.AddComponent<RankRowHandler>();
            foreach (string text in new[] { "rankText", "usernameText", "scoreText" })
            {
                Text t = new GameObject(text).AddComponent<Text>();
                t.transform.SetParent(row.transform);
                Fields.Set(handler, text, t);
            }
            var highlight = new GameObject("highlightBg");
            highlight.transform.SetParent(row.transform);
            Fields.Set(handler, "highlightBg", highlight);
            return row;
        }

        static T inactive<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            // Deactivated before AddComponent, so Awake waits for SetActive(true), after the
            // caller sets the fields.
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        static void buildPopUps()
        {
            var go = new GameObject("PopUpManager");
            go.SetActive(false);
            PopUpManager manager = go.AddComponent<PopUpManager>();
            foreach (string popUp in new[] { "popUp", "changeUsernamePopUp", "voucherPopUp" })
                Fields.Set(manager, popUp, buildPopUp(popUp));
            // Activated only after the three pop-ups are set on the manager.
            go.SetActive(true);
        }

        static PopUpHandler buildPopUp(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<GameObjectWindowHandler>();
            PopUpHandler handler = go.AddComponent<PopUpHandler>();
            foreach (string text in new[] { "titleText", "messageText", "yesBtnText", "noBtnText" })
                Fields.Set(handler, text, new GameObject(text).AddComponent<Text>());
            Fields.Set(handler, "yesBtn", new GameObject("yesBtn"));
            Fields.Set(handler, "noBtn", new GameObject("noBtn"));
            return handler;
        }
    }
}
