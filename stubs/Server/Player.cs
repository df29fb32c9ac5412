// Stand-in for the game's server: what it keeps of one player.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    /// <summary>
    /// What the server keeps for one player id.
    /// </summary>
    public class Player
    {
        public string Id;
        public string Uid;
        public string Username;
        public string ParentUid;
        // the last save the player sent, as JSON
        public string Save;
        // UTC times of the player's resets
        public List<DateTime> ResetTimes = new List<DateTime>();
        public double Score;
        public DateTime LastCollectDay;
        public int ContinuousLoginCount;
        // voucher code -> UTC time of the claim
        public Dictionary<string, DateTime> Vouchers = new Dictionary<string, DateTime>();
        // order id -> product id
        public Dictionary<string, string> Orders = new Dictionary<string, string>();
        public List<string> Purchases = new List<string>();
    }
}
