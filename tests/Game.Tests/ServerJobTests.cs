using System;
using System.Globalization;
using System.Linq;
using Achievements;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga;
using WildWestSaga.Ads;
using WildWestSaga.Cards;
using WildWestSaga.Profile;
using WildWestSaga.Ranks;
using WildWestSaga.SaveLoadData;
using Xunit;

namespace Game.Tests
{
    // The jobs that talk to the game's server, each run from the start as a player runs it.
    public class ServerJobTests : PlayerSession
    {
        /// <summary>
        /// The ObscuredPrefs key the progress save is read from; its value parses as a
        /// ProgressDataHandler.
        /// </summary>
        const string LAST_SAVE = "dfjaldfj";

        [Fact]
        public void CloudSaveLoadsKeepsCloudOrLocalAndTheServerPromptsASync()
        {
            GameManager gm = Start();
            // Keyed by PlayerInfo.GetId(), the id the running game reports.
            Player me = Server.Players[PlayerInfo.GetId()];
            // Played on another device: the server holds a save further along.
            me.Save = otherDevice(me.Save, 777, 1e6);

            Run("click GameManager.GetCloudState");
            Assert.Contains("[window] SyncPanelManager", Screen);
            Assert.Contains("Gold: 777", Screen);
            // Takes the server's save, so local gold becomes the 777 written there.
            Run("click SyncPanelManager.KeepCloud");
            Assert.Equal(777, gm.GetShopManager().CurrentGold);
            Assert.Contains("Progress from the cloud has been loaded successfully!", Screen);

            // More play there; the next launch here uploads its save and the server asks to sync.
            me.Save = otherDevice(me.Save, 999, 2e6);
            // This launch's save still holds 777 while the server holds 999, so the sync prompt
            // comes up again.
            gm = Start();
            Assert.Contains("Gold: 999", Screen);
            Run("click SyncPanelManager.KeepLocal");
            // Keeping local sends the local save up, and the server's copy goes back to 777.
            Assert.Equal(777, (int)JObject.Parse(me.Save)["gold"]);
            Assert.DoesNotContain("[window] SyncPanelManager", Screen);
        }

        /// <summary>
        /// Only gold and lifetimeProfits change; the rest of the server's save is kept as it was.
        /// </summary>
        static string otherDevice(string save, int gold, double lifetimeProfits)
        {
            JObject json = JObject.Parse(save);
            json["gold"] = gold;
            json["lifetimeProfits"] = lifetimeProfits;
            return json.ToString();
        }

        [Fact]
        public void DailyCheckInCollectsEachDaysRewardThroughTheServer()
        {
            GameManager gm = Start();
            Player me = Server.Players[PlayerInfo.GetId()];
            double cash = gm.GetMoneyHandler().Cash.Amount;
            int cards = Find<CardsManager>().CardAmounts.Sum();

            // Before each day after the first, both the local last log-in and the server's last
            // collect day move back one day, so both sides see the next reward as due.
            for (int day = 1; day <= 5; day++)
            {
                if (day > 1)
                {
                    // A day later, here and on the server.
                    gm.progressData.dailyRewardsLastLogIn -= TimeSpan.TicksPerDay;
                    me.LastCollectDay = me.LastCollectDay.AddDays(-1);
                }
                Run("click GameManager.CheckToShowDailyReward", "click DailyRewardsWindowHandler.Collect");
            }

            // Over the five days the rewards add up to the cash, 5 gold, the ad bonus, three cards
            // and the piano booster checked below.
            Assert.Contains("Day 5: 1 hours of piano - collected", Screen);
            Assert.Equal(5, gm.GetShopManager().CurrentGold);
            Assert.True(gm.GetMoneyHandler().Cash.Amount > cash);
            Assert.True(Find<AdsPanelHandler>().IsBonusActive);
            Assert.Equal(cards + 3, Find<CardsManager>().CardAmounts.Sum());
            Assert.True(gm.isProfitBoosterActive());
        }

        [Fact]
        public void VoucherFromTheServersDataCreditsItsGold()
        {
            GameManager gm = Start();
            int gold = gm.GetShopManager().CurrentGold;

            // WELCOME100 has to be a code the server knows; it credits 100 gold.
            Run("click SettingsController.OpenVoucherPopUp", "type SettingsController.voucherInputField WELCOME100", "click PopUpManager.voucherPopUp.YesPressed");

            Assert.Equal(gold + 100, gm.GetShopManager().CurrentGold);
            Assert.Contains("Your voucher has given you 100 Gold Coins!", Screen);
            // The second try uses SubmitVoucher directly, without the pop-up's Yes.
            Run("type SettingsController.voucherInputField UNKNOWN", "click SettingsController.SubmitVoucher");
            Assert.Contains("This voucher code does not exist!", Screen);
        }

        [Fact]
        public void UsernameIsEditedThroughTheServer()
        {
            Start();
            // A random suffix keeps the name unique among the players the shared server already
            // holds.
            string name = "Rider" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Run("click SettingsController.OpenChangeUsernamePopUp", "type SettingsController.usernameInputField " + name, "click PopUpManager.changeUsernamePopUp.YesPressed");

            Assert.Contains("SettingsController.usernameTextField: " + name, Screen);
            Assert.DoesNotContain("[window] PopUpManager.changeUsernamePopUp", Screen);
            Assert.Equal(name, Server.Players[PlayerInfo.GetId()].Username);
        }

        [Fact]
        public void LeaderboardsByUsernameTopPlayersCategoriesAndPaging()
        {
            GameManager gm = Start();
            // Players is locked while it is filled and emptied.
            lock (Server.Players)
                for (int i = 0; i < 50; i++)
                    Server.Players["rival" + i] = new Player { Id = "rival" + i, Uid = "RIVAL" + i, Username = "Rival" + i, Score = 1000 + i };
            // Ten resets put rival7 first in the resets category.
            Server.Players["rival7"].ResetTimes.AddRange(Enumerable.Repeat(DateTime.UtcNow, 10));
            try
            {
                Run("click RanksManager.window.Show");
                // On opening, only the player's own row is highlighted.
                Assert.True(Fields.Get<GameObject>(rows().Single(r => r.username == gm.progressData.username), "highlightBg").activeSelf);

                // The tab changes before the top players' answer is in: it stays out of the resets.
                Find<RanksManager>().SwitchCurrentRankMode();
                Find<RanksCategoryHandler>("RanksCategoryHandler[1]").Select();
                Run("wait 0.3");
                Assert.Contains("RanksManager.ScoreText: RESETS", Screen);
                // The resets list shows, with nothing from the late top-players answer mixed in.
                Assert.Equal("Rival7", rows().First().username);

                // The wait lets the earlier answer arrive before switching back to category 0.
                Run("wait 0.7", "click RanksCategoryHandler[0].Select", "wait 0.3");
                Assert.Equal("Rival49", rows().First().username);
                Assert.Contains("RanksManager.TopTenText: YOUR RANK", Screen);
                // Scrolled down to the end of the page: the next ranks are fetched.
                Fields.Get<RectTransform>(Find<RanksManager>(), "contentRT").anchoredPosition = new Vector2(0, 1000);
                Run("wait 0.2");
                // Rival9 has one of the lowest rival scores, so it only appears once the next page
                // is in.
                Assert.Contains(rows(), r => r.username == "Rival9");

                // A device that writes a decimal comma still sends its score with a point.
                CultureInfo culture = CultureInfo.CurrentCulture;
                // Under de-DE, 1234.5 is written "1234,5". The culture is restored before the
                // wait, so only the submit call runs under it.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Fields.Get<WildWestSaga.Network.NetworkRequests>(gm, "netReqs").RequestsScore.SubmitScore(null, 1234.5);
                CultureInfo.CurrentCulture = culture;
                Run("wait 0.3");
                // The server read 1234.5, not 12345 and not an error.
                Assert.Equal(1234.5, Server.Players[PlayerInfo.GetId()].Score);
            }
            finally
            {
                // Removes the rivals, rival7's resets with them, so later tests on the shared
                // server do not see them.
                lock (Server.Players)
                    for (int i = 0; i < 50; i++)
                        Server.Players.Remove("rival" + i);
            }
        }

        static RankRowHandler[] rows()
        {
            // Ordered by sibling index, which is display order, not the order the search returns.
            return Play.Scene.Roots.SelectMany(r => r.GetComponentsInChildren<RankRowHandler>()).OrderBy(r => r.transform.GetSiblingIndex()).ToArray();
        }

        [Fact]
        public void ProfileShowsNewsFamilyInviteStatisticsAndStyle()
        {
            GameManager gm = Start();
            // Read straight from prefs; it is the same value shown as uniqueIdTxt.
            string uid = ObscuredPrefs.GetString("uid");
            string parentUid = "P" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpper();
            lock (Server.Players)
                Server.Players[parentUid] = new Player { Id = parentUid, Uid = parentUid };

            Assert.Contains("newsPrefab.titleText: Welcome, pioneer!", Screen);
            Assert.Contains("ParentController.uniqueIdTxt: " + uid, Screen);
            // An unknown id leaves the player without a parent.
            Run("type ParentController.input NOSUCHID", "click ParentController.SetParent");
            Assert.False(Find<ParentController>().HasParent());
            Run("type ParentController.input " + uid, "click ParentController.SetParent");
            Assert.Contains("You can not be a family on your own.", Screen);
            // Typed in lower case, so the parent is found even though the case differs from the
            // stored uid.
            Run("type ParentController.input " + parentUid.ToLower(), "click ParentController.SetParent");
            Assert.Contains("You now have a happy family!", Screen);
            Assert.Equal(parentUid, Server.Players[PlayerInfo.GetId()].ParentUid);

            Run("click ParentController.CopyInviteToClipboard", "click ParentController.ShareParentId");
            // The link comes back on a task continuation, off the loop.
            for (int i = 0; i < 50 && (UniPasteBoard.text == null || NativeShare.Shared.Count == 0); i++)
                Run("wait 0.1");
            Assert.Contains(uid, UniPasteBoard.text);
            Assert.Contains(uid, NativeShare.Shared.Single());

            // 1234 shows as 1.23 Thousand after a frame.
            gm.GetMoneyHandler().SetCash(1234);
            Run("wait 0.1");
            Assert.Contains("StatisticsController.cashText: 1.23 Thousand", Screen);

            UnityEngine.UI.Image styleButton = Fields.Get<UnityEngine.UI.Image>(Find<StyleButtonHandler>(), "styleBtnImg");
            Sprite before = styleButton.sprite;
            Run("click StyleButtonHandler.ChangeStyleState");
            Assert.NotEqual(before, styleButton.sprite);
            // The style change is written to the save at once.
            Assert.Equal((int)StyleController.Instance.Style, new ProgressDataHandler(JObject.Parse(ObscuredPrefs.GetString(LAST_SAVE))).style);
            // Once the button is gone, a style changed elsewhere no longer reaches it.
            UnityEngine.Object.Destroy(Find<StyleButtonHandler>().gameObject);
            Run("wait 0.1");
            before = styleButton.sprite;
            StyleController.Instance.InvertStyle();
            Assert.Equal(before, styleButton.sprite);

            // The next launch: opening the screens shows the saved name and the log-in's family.
            lock (Server.Players)
                Server.Players["child-" + uid] = new Player { Id = "child-" + uid, ParentUid = uid };
            Start();
            Run("open ParentController", "open SettingsController");
            Assert.Contains("ParentController.familySizeText: 2", Screen);
            // gm belongs to the earlier launch; its username is what the new launch has to show.
            Assert.Contains("SettingsController.usernameTextField: " + gm.progressData.username, Screen);
        }

        [Fact]
        public void ServerSideChannelsReachTheRunningGame()
        {
            // The server already knows this player: a uid, a parent, two children; it has an offer on
            // and is under maintenance.
            string id = PlayerInfo.GetId(), uid = "S" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpper();
            lock (Server.Players)
            {
                // The record's Uid is uid plus "P", the value the player's ParentUid points at.
                Server.Players[uid + "p"] = new Player { Id = uid + "p", Uid = uid + "P" };
                Server.Players[id] = new Player { Id = id, Uid = uid, Username = "Sheriff" + uid, ParentUid = uid + "P" };
                for (int i = 0; i < 2; i++)
                    Server.Players[uid + i] = new Player { Id = uid + i, ParentUid = uid };
                // The offer runs from an hour ago to an hour from now, so it is live at launch.
                Server.Settings["offer"] = new JObject { ["start"] = DateTime.UtcNow.AddHours(-1), ["end"] = DateTime.UtcNow.AddHours(1) };
                Server.Settings["maintenance"] = true;
            }
            try
            {
                GameManager gm = Start();

                Assert.Contains("under maintenance", Screen);
                Assert.True(ObscuredPrefs.GetBool("Discount"));
                Assert.Contains("ParentController.uniqueIdTxt: " + uid, Screen);
                // The player already has a parent, so the button to set one stays hidden.
                Assert.False(Fields.Get<GameObject>(Find<ParentController>(), "submitParentBtn").activeSelf);
                Assert.Contains("ParentController.familySizeText: 3", Screen);
                Assert.Equal("Sheriff" + uid, gm.progressData.username);
                // Great_Family counts the two children only: 2, where the family size above is 3.
                Assert.Equal(2, ((AchievementDataDouble)AchievementsManager.Instance.GetAchievement(AchievementIds.Great_Family)).Progress);

                // An update is out: the next answer asks for it and the game stops there.
                Server.Settings["latestVersion"] = GameManager.VERSION + 1;
                Run("type SettingsController.voucherInputField WELCOME100", "click SettingsController.SubmitVoucher");
                Assert.Contains("Update to continue!", Screen);
                Assert.DoesNotContain("Gold Coins", Screen);
                // The voucher never reached the server's records.
                Assert.Empty(Server.Players[id].Vouchers);
            }
            finally
            {
                // Settings are restored here; the players added under random ids stay on the
                // server.
                Server.Settings["offer"] = null;
                Server.Settings["maintenance"] = false;
                Server.Settings["latestVersion"] = GameManager.VERSION;
            }
        }
    }
}
