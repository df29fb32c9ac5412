// Stand-in for the game's server: the routes the game calls, answered from what it keeps per player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Belritia.Crypt;

namespace GameServerStandIn
{
    /// <summary>
    /// The stand-in for the game's server. Every request is a POST to .../controller/action with
    /// one form field "crypt", the encrypted JSON of the fields. It answers
    /// {"success":true,"crypt":...} or {"success":false,"error":...} with the fields in the clear.
    /// Answers are computed from the players kept by id and from the data files in Data/. Any other
    /// path answers 200 with an empty body.
    /// </summary>
    public class GameServer
    {
        // the secret that Belritia.Network.NetworkManagerAdapter holds
        public const string Secret = "ENCRYPTION_SECRET_PLACEHOLDER";
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private const string UidChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// Data/settings.json: latestVersion, cardsThumbVersion, maintenance, offer {start, end}.
        /// </summary>
        public JObject Settings;
        public Dictionary<string, Player> Players = new Dictionary<string, Player>();

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDir = Path.Combine(AppContext.BaseDirectory, "Data");
        private readonly string playersFile;
        private readonly Random random = new Random();
        private readonly Dictionary<string, Func<Player, Dictionary<string, string>, JObject>> handlers;

        private class Refused : Exception
        {
            public Refused(string message) : base(message) { }
        }

        public GameServer(int port, string newPlayersFile)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            playersFile = newPlayersFile;
            Settings = (JObject)readData("settings.json");
            if (!string.IsNullOrEmpty(playersFile) && File.Exists(playersFile))
            {
                Players = JsonConvert.DeserializeObject<Dictionary<string, Player>>(File.ReadAllText(playersFile));
            }
            handlers = new Dictionary<string, Func<Player, Dictionary<string, string>, JObject>>
            {
                { "player/login", login },
                { "player/collect-daily-login", collect },
                { "player/reset", reset },
                { "player/save", save },
                { "player/load", load },
                { "player/check-user-save", checkSave },
                { "player/check", (player, request) => new JObject() },
                { "player/parent", setParent },
                { "player/claim-voucher", claimVoucher },
                { "player/edit-username", editUsername },
                { "score/submit", submitScore },
                { "score/fetch", fetchScores },
                { "store/item-list", (player, request) => new JObject { ["items"] = readData("store.json") } },
                { "player/order", registerPurchase },
                { "store/request-order", requestOrder },
                { "store/finalize-order", finalizeOrder },
            };
        }

        public string BaseUrl { get; private set; }

        public void Start()
        {
            listener.Start();
            Task.Run(listen);
        }

        #region Transport

        private async Task listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                try
                {
                    lock (Players)
                    {
                        serve(context);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        private void serve(HttpListenerContext context)
        {
            string[] segments = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string route = segments.Length < 2 ? string.Empty : segments[segments.Length - 2] + "/" + segments[segments.Length - 1];
            string body = string.Empty;
            if (context.Request.HttpMethod == "POST" && handlers.ContainsKey(route))
            {
                string crypt = readForm(context.Request)["crypt"];
                body = respond(route, JsonConvert.DeserializeObject<Dictionary<string, string>>(Crypt.Decrypt(crypt, Secret)));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static Dictionary<string, string> readForm(HttpListenerRequest request)
        {
            string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=', 2);
                fields[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty;
            }
            return fields;
        }

        private string respond(string route, Dictionary<string, string> request)
        {
            // An older version is only told to update: nothing is done for its request.
            string version;
            if (request.TryGetValue("version", out version) && int.Parse(version) < (int)Settings["latestVersion"])
            {
                return new JObject { ["success"] = true, ["crypt"] = Crypt.Encrypt(new JObject { ["getLatestVersion"] = Settings["latestVersion"] }.ToString(Formatting.None), Secret) }.ToString(Formatting.None);
            }
            Player player;
            if (!Players.TryGetValue(request["id"], out player))
            {
                player = new Player { Id = request["id"] };
                Players[player.Id] = player;
            }
            JObject answer;
            bool success = true;
            try
            {
                answer = handlers[route](player, request);
            }
            catch (Refused refused)
            {
                answer = new JObject { ["error"] = refused.Message };
                success = false;
            }
            addSideChannels(answer, player);
            if (!string.IsNullOrEmpty(playersFile))
            {
                File.WriteAllText(playersFile, JsonConvert.SerializeObject(Players, Formatting.Indented));
            }
            if (!success)
            {
                answer["success"] = false;
                return answer.ToString(Formatting.None);
            }
            return new JObject { ["success"] = true, ["crypt"] = Crypt.Encrypt(answer.ToString(Formatting.None), Secret) }.ToString(Formatting.None);
        }

        /// <summary>
        /// The keys that NetworkManagerAdapter reads from every answer.
        /// </summary>
        private void addSideChannels(JObject answer, Player player)
        {
            JToken offer = Settings["offer"];
            if (offer.Type == JTokenType.Object && DateTime.UtcNow >= (DateTime)offer["start"] && DateTime.UtcNow <= (DateTime)offer["end"])
            {
                answer["offer"] = offer;
            }
            if ((bool)Settings["maintenance"])
            {
                answer["maintenance"] = true;
            }
            if (player.Uid != null)
            {
                answer["uid"] = player.Uid;
                answer["childCount"] = children(player).Count();
            }
            if (player.Username != null)
            {
                answer["username"] = player.Username;
            }
            if (player.ParentUid != null)
            {
                answer["parent"] = player.ParentUid;
            }
        }

        #endregion Transport

        #region Player

        private JObject login(Player player, Dictionary<string, string> request)
        {
            if (player.Uid == null)
            {
                player.Uid = new string(Enumerable.Range(0, 8).Select(i => UidChars[random.Next(UidChars.Length)]).ToArray());
                player.Username = "Pioneer" + player.Uid;
            }
            return new JObject
            {
                ["news"] = readData("news.json"),
                ["maps"] = new JArray(readData("maps.json").Select(map => map["name"])),
                ["cards"] = readData("cards.json"),
                ["familySize"] = 1 + children(player).Count(),
                ["cardsThumbVersion"] = Settings["cardsThumbVersion"],
            };
        }

        /// <summary>
        /// One collect a UTC day; the count goes on while the days follow each other.
        /// </summary>
        private JObject collect(Player player, Dictionary<string, string> request)
        {
            DateTime today = DateTime.UtcNow.Date;
            if (player.LastCollectDay == today)
            {
                return new JObject { ["continuousLogin"] = false };
            }
            player.ContinuousLoginCount = player.LastCollectDay == today.AddDays(-1) ? player.ContinuousLoginCount + 1 : 1;
            player.LastCollectDay = today;
            return new JObject { ["continuousLogin"] = true, ["continuousLoginCount"] = player.ContinuousLoginCount };
        }

        private JObject reset(Player player, Dictionary<string, string> request)
        {
            if ((long)JObject.Parse(request["save"])["lastSaveTs"] > DateTime.UtcNow.Ticks)
            {
                return new JObject { ["promptIncompatibleDates"] = true };
            }
            if (isAhead(player.Save, request["save"]))
            {
                return promptSync(player);
            }
            // "city" is the current city counted from one, so it is the next city counted from zero.
            int nextCity = int.Parse(request["city"]);
            foreach (JToken map in readData("maps.json"))
            {
                int cities = map["cities"].Count();
                if (nextCity < cities)
                {
                    DateTime lastReset = player.ResetTimes.Count > 0 ? player.ResetTimes[player.ResetTimes.Count - 1] : DateTime.MinValue;
                    player.ResetTimes.Add(DateTime.UtcNow);
                    player.Save = request["save"];
                    return new JObject
                    {
                        ["map"] = map,
                        ["cardsThumbVersion"] = Settings["cardsThumbVersion"],
                        ["child_resets"] = children(player).Sum(child => child.ResetTimes.Count(time => time > lastReset)),
                    };
                }
                nextCity -= cities;
            }
            return new JObject { ["mapNotAvailable"] = true };
        }

        private JObject save(Player player, Dictionary<string, string> request)
        {
            if (!request.ContainsKey("force") && isAhead(player.Save, request["save"]))
            {
                return promptSync(player);
            }
            player.Save = request["save"];
            return new JObject { ["saved"] = true };
        }

        private JObject load(Player player, Dictionary<string, string> request)
        {
            return player.Save == null ? new JObject() : new JObject { ["data"] = JObject.Parse(player.Save) };
        }

        private JObject checkSave(Player player, Dictionary<string, string> request)
        {
            return isAhead(player.Save, request["save"]) ? promptSync(player) : new JObject();
        }

        private JObject setParent(Player player, Dictionary<string, string> request)
        {
            Player parent = Players.Values.FirstOrDefault(p => p.Uid == request["parentUid"]);
            if (parent == null)
            {
                throw new Refused("This family ID does not exist.");
            }
            if (parent == player)
            {
                throw new Refused("You can not be a family on your own.");
            }
            player.ParentUid = parent.Uid;
            return new JObject();
        }

        /// <summary>
        /// voucher_error: 1 unknown code, 2 already claimed by this player, 3 expired.
        /// </summary>
        private JObject claimVoucher(Player player, Dictionary<string, string> request)
        {
            JToken voucher = readData("vouchers.json").FirstOrDefault(v => string.Equals((string)v["code"], request["voucherCode"], StringComparison.OrdinalIgnoreCase));
            if (voucher == null)
            {
                return new JObject { ["voucher_error"] = 1 };
            }
            string code = (string)voucher["code"];
            if (player.Vouchers.ContainsKey(code))
            {
                return new JObject { ["voucher_error"] = 2, ["redeemed"] = player.Vouchers[code].ToString(DateFormat, CultureInfo.InvariantCulture) };
            }
            DateTime expires = (DateTime)voucher["expires"];
            if (DateTime.UtcNow > expires)
            {
                return new JObject { ["voucher_error"] = 3, ["expired"] = expires.ToString(DateFormat, CultureInfo.InvariantCulture) };
            }
            player.Vouchers[code] = DateTime.UtcNow;
            return new JObject { ["voucherReward"] = voucher["reward"] };
        }

        /// <summary>
        /// username_error: 1 not 3 to 20 characters, 2 taken by another player.
        /// </summary>
        private JObject editUsername(Player player, Dictionary<string, string> request)
        {
            string username = request["username"];
            if (username.Length < 3 || username.Length > 20)
            {
                return new JObject { ["username_error"] = 1, ["error"] = "Usernames must be 3 to 20 characters long." };
            }
            if (Players.Values.Any(p => p != player && string.Equals(p.Username, username, StringComparison.OrdinalIgnoreCase)))
            {
                return new JObject { ["username_error"] = 2, ["error"] = "This username is already taken." };
            }
            player.Username = username;
            return new JObject();
        }

        #endregion Player

        #region Scores

        private JObject submitScore(Player player, Dictionary<string, string> request)
        {
            player.Score = double.Parse(request["score"], CultureInfo.InvariantCulture);
            return new JObject { ["rank"] = ranking("score").IndexOf(player) + 1 };
        }

        /// <summary>
        /// The ranks from "range" above to "range" below the target: the given rank, or the rank
        /// of the given username.
        /// </summary>
        private JObject fetchScores(Player player, Dictionary<string, string> request)
        {
            string type = request["rankingType"];
            List<Player> ranked = ranking(type);
            int range = int.Parse(request["range"]);
            int target = request.ContainsKey("username")
                ? Math.Max(1, ranked.FindIndex(p => p.Username == request["username"]) + 1)
                : int.Parse(request["rank"]);
            int minRank = Math.Max(1, target - range);
            int maxRank = Math.Min(ranked.Count, target + range);
            JArray users = new JArray();
            for (int rank = minRank; rank <= maxRank; ++rank)
            {
                Player user = ranked[rank - 1];
                users.Add(new JObject { ["rank"] = rank, ["username"] = user.Username, [type] = scoreOf(user, type) });
            }
            return new JObject
            {
                ["rankings"] = new JObject { ["minRank"] = minRank, ["maxRank"] = maxRank, ["target"] = target, ["users"] = users }
            };
        }

        private List<Player> ranking(string type)
        {
            return Players.Values.Where(p => p.Username != null).OrderByDescending(p => scoreOf(p, type)).ThenBy(p => p.Uid).ToList();
        }

        private double scoreOf(Player player, string type)
        {
            switch (type)
            {
                case "score":
                    return player.Score;
                case "resets":
                    return player.ResetTimes.Count;
                case "familyResets":
                    return children(player).Sum(child => child.ResetTimes.Count);
                default:
                    throw new Refused("Unknown ranking type: " + type);
            }
        }

        #endregion Scores

        #region Store

        private JObject registerPurchase(Player player, Dictionary<string, string> request)
        {
            player.Purchases.Add(request["transactionId"]);
            return new JObject { ["productId"] = request["productId"], ["transactionId"] = request["transactionId"] };
        }

        private JObject requestOrder(Player player, Dictionary<string, string> request)
        {
            string productId = request["productId"];
            if (!readData("store.json").Any(item => (string)item["productId"] == productId))
            {
                throw new Refused("Unknown product: " + productId);
            }
            string orderId = Guid.NewGuid().ToString("N");
            player.Orders[orderId] = productId;
            return new JObject { ["orderId"] = orderId, ["productId"] = productId };
        }

        private JObject finalizeOrder(Player player, Dictionary<string, string> request)
        {
            string orderId = request["orderId"];
            string productId;
            if (!player.Orders.TryGetValue(orderId, out productId))
            {
                throw new Refused("Unknown order: " + orderId);
            }
            player.Orders.Remove(orderId);
            bool paid = request["success"] == "true" || request["success"] == "1";
            if (paid)
            {
                player.Purchases.Add(orderId);
            }
            return new JObject { ["orderId"] = orderId, ["success"] = paid };
        }

        #endregion Store

        private JObject promptSync(Player player)
        {
            return new JObject { ["promptSync"] = true, ["latestSave"] = JObject.Parse(player.Save) };
        }

        private IEnumerable<Player> children(Player player)
        {
            return Players.Values.Where(p => player.Uid != null && p.ParentUid == player.Uid);
        }

        /// <summary>
        /// Whether the held save is newer than the one sent, as after play on another device. The
        /// game stamps a save with the time it sends it, so newer is further along: more lifetime
        /// profits, which only grow, resets included.
        /// </summary>
        private static bool isAhead(string held, string sent)
        {
            return held != null && (double)JObject.Parse(held)["lifetimeProfits"] > (double)JObject.Parse(sent)["lifetimeProfits"];
        }

        private JToken readData(string name)
        {
            return JToken.Parse(File.ReadAllText(Path.Combine(dataDir, name)));
        }
    }
}
