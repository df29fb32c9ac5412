using System;
using Achievements;
using Belritia.Tools;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga;
using WildWestSaga.Network;
using WildWestSaga.PopUp;
using WildWestSaga.SaveLoadData;
using Xunit;

namespace Game.Tests
{
    // The network layer against the server stand-in: the game's own requests and answers.
    public class NetworkTests : PlayerSession
    {
        [Fact]
        public void LogInRoundTripsEncryptedAndKeepsTheIdentity()
        {
            GameManager gm = Start();

            Player player = Server.Players[PlayerInfo.GetId()];
            Assert.Equal(player.Uid, ObscuredPrefs.GetString("uid"));
            Assert.Equal(player.Username, gm.progressData.username);
            Assert.Equal(5, GameDataHandler.Instance.GetMapsLength());
            Assert.Empty(EngineLoop.Errors);
        }

        [Fact]
        public void SideChannelsAreKeptBeforeTheCallback()
        {
            GameManager gm = Start();
            Player me = Server.Players[PlayerInfo.GetId()];
            string parentUid = "P" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpper();
            lock (Server.Players)
            {
                Server.Players[parentUid] = new Player { Id = parentUid, Uid = parentUid, ParentUid = null };
                me.ParentUid = parentUid;
                for (int i = 0; i < 2; i++)
                    Server.Players[me.Uid + i] = new Player { Id = me.Uid + i, ParentUid = me.Uid };
                Server.Settings["offer"] = new JObject { ["start"] = DateTime.UtcNow.AddHours(-1), ["end"] = DateTime.UtcNow.AddHours(1) };
            }
            try
            {
                string parentInCallback = null;
                requests(gm).RequestsPlayer.Check(response => parentInCallback = ObscuredPrefs.GetString("parent_uid"));
                EngineLoop.Frame();

                Assert.Equal(parentUid, parentInCallback);
                Assert.True(ObscuredPrefs.GetBool("Discount"));
                Assert.Equal(2, ((AchievementDataDouble)AchievementsManager.Instance.GetAchievement(AchievementIds.Great_Family)).Progress);
            }
            finally
            {
                Server.Settings["offer"] = null;
            }
        }

        [Fact]
        public void NewerVersionShowsTheUpdatePopUpOnceAndStopsTheCallback()
        {
            GameManager gm = Start();
            Server.Settings["latestVersion"] = GameManager.VERSION + 1;
            try
            {
                int answers = 0;
                requests(gm).RequestsPlayer.Check(response => answers++);
                EngineLoop.Frame();
                Assert.Contains("Update to continue!", Screen);

                PopUpManager.Instance.ClosePopUp();
                requests(gm).RequestsPlayer.Check(response => answers++);
                EngineLoop.Frame();

                Assert.DoesNotContain("Update to continue!", Screen);
                Assert.Equal(0, answers);
            }
            finally
            {
                Server.Settings["latestVersion"] = GameManager.VERSION;
            }
        }

        [Fact]
        public void MaintenanceShowsItsPopUp()
        {
            GameManager gm = Start();
            Server.Settings["maintenance"] = true;
            try
            {
                requests(gm).RequestsPlayer.Check(null);
                EngineLoop.Frame();

                Assert.Contains("under maintenance", Screen);
            }
            finally
            {
                Server.Settings["maintenance"] = false;
            }
        }

        [Fact]
        public void LoadingOverlayShowsOnlyWhileResetOrCollectWaits()
        {
            GameManager gm = Start();
            LoadingOverlay overlay = Fields.Get<LoadingOverlay>(gm, "loadingOverlayNetwork");
            PlayerRequests player = requests(gm).RequestsPlayer;

            player.Collect(null);
            Assert.True(overlay.gameObject.activeSelf);
            EngineLoop.Frame();
            Assert.False(overlay.gameObject.activeSelf);

            player.Reset(null, gm.progressData.ToJsonStr(), 0);
            Assert.True(overlay.gameObject.activeSelf);
            EngineLoop.Frame();
            Assert.False(overlay.gameObject.activeSelf);

            player.Check(null);
            Assert.False(overlay.gameObject.activeSelf);
        }

        [Fact]
        public void VoucherErrorsAreShown()
        {
            Start();

            Run("type SettingsController.voucherInputField NOPE", "click SettingsController.SubmitVoucher");
            Assert.Contains("This voucher code does not exist!", Screen);
            Run("type SettingsController.voucherInputField GOLDRUSH", "click SettingsController.SubmitVoucher");
            Assert.Contains("This voucher code has expired! Expiration date/ time: 2020-01-01 00:00:00 UTC", Screen);
            Run("type SettingsController.voucherInputField WELCOME100", "click SettingsController.SubmitVoucher");
            Run("type SettingsController.voucherInputField WELCOME100", "click SettingsController.SubmitVoucher");
            Assert.Contains("This voucher code has already been redeemed!", Screen);
        }

        [Fact]
        public void UsernameErrorIsShown()
        {
            Start();

            Run("type SettingsController.usernameInputField ab", "click SettingsController.ChangeUsername");

            Assert.Contains("Usernames must be 3 to 20 characters long.", Screen);
        }

        // The game's own requests, as GameManager holds them.
        static NetworkRequests requests(GameManager gm)
        {
            return Fields.Get<NetworkRequests>(gm, "netReqs");
        }
    }
}
