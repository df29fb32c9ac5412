using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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

        public void Dispose()
        {
            EngineLoop.Reset();
            Directory.Delete(prefs, true);
        }
    }
}
