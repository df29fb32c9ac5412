// Stand-in for the game's server: the console program that listens on 127.0.0.1.
using System;
using System.Threading;

namespace GameServerStandIn
{
    /// <summary>
    /// The stand-in for the game's server: `dotnet run --project stubs/Server -- 5055` listens on
    /// 127.0.0.1:5055. SERVER_DATA_FILE names a JSON file that keeps the players between runs.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5055;
            GameServer server = new GameServer(port, Environment.GetEnvironmentVariable("SERVER_DATA_FILE"));
            server.Start();
            Console.WriteLine("Game server stand-in listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
