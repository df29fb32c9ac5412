using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GameServerStandIn;
using UnityEngine;
using WildWestSaga;
using Xunit;

namespace Game.Tests
{
    // A player at the start: the scene that play/ builds, driven by its typed commands, against the
    // server stand-in on a loopback port, with prefs of its own.
    public abstract class PlayerSession : IDisposable
    {
        protected static readonly GameServer Server = startServer();
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));

        protected PlayerSession()
        {
            Directory.CreateDirectory(prefs);
            Environment.SetEnvironmentVariable("PREFS_DIR", prefs);
            EngineLoop.Reset();
        }

        static GameServer startServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new GameServer(port, null);
            server.Start();
            return server;
        }

        // Starts the game as the start does (a second call is the next launch) and lets the log-in answer.
        protected GameManager Start()
        {
            EngineLoop.Reset();
            freshStatics();
            GameManager gm = Play.Program.Start(Server.BaseUrl, Play.Program.DataDir());
            Run("wait 0.3");
            return gm;
        }

        protected static void Run(params string[] lines)
        {
            foreach (string line in lines)
                Assert.True(Play.Program.Command(line), line);
        }

        protected static string Screen => Play.Program.Look();

        protected static T Find<T>(string name = null) where T : MonoBehaviour
        {
            return Play.Scene.Roots.SelectMany(r => r.GetComponentsInChildren<T>(true)).First(c => name == null || c.name == name);
        }

        // A launch is a new process: what the game and its services keep in statics starts fresh.
        static void freshStatics()
        {
            foreach (Type t in new[] { typeof(Achievements.AchievementsManager), typeof(WildWestSaga.SaveLoadData.GameDataHandler), typeof(WildWestSaga.Profile.StyleController),
                typeof(GameProgressStatics), typeof(WildWestSaga.Tutorial.Conditions.TutorialCondition), typeof(WildWestSaga.AdsFramework.AdsFrameworkManagerAdapter),
                typeof(Belritia.Analytics.FirebaseAnalyticsAdapter), typeof(Belritia.Social.SocialManager), typeof(Billing.BillingService) })
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                    f.SetValue(null, null);
            typeof(GameManager).GetField("isPaused", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool)false);
            WildWestSaga.Cards.ShopPack.DailyPurchases = new int[4];
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            freshStatics();
            Directory.Delete(prefs, true);
        }
    }
}
