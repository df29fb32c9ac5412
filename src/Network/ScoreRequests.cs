/*
 * Submits a score and fetches leaderboard pages. Each call starts from the identity fields set by
 * initData. Both fetch methods post to the same endpoint and differ only in whether a rank or a
 * username anchors the range.
 */
using Belritia.Network;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;
using System;
using System.Globalization;
using Belritia.Social;
using Newtonsoft.Json.Linq;
using Belritia.Tools;

namespace WildWestSaga.Network {
    public class ScoreRequests : RequestsData {

        public const string URL_SUBMIT = "score/submit";
        public const string URL_FETCH = "score/fetch";

        public ScoreRequests(NetworkManager networkManager) : base(networkManager) {

        }

        public void SubmitScore(Action<JObject> callback, double score) {
            initData();
            // Formatted with the invariant culture, so the decimal separator is a point on every
            // device.
            data.Add("score", score.ToString(CultureInfo.InvariantCulture));
            networkManager.PostRequest(networkManager.MURL(URL_SUBMIT), data, callback);
        }

        /// <summary>
        /// The rank and range integers are sent as strings, like every other field in the
        /// dictionary.
        /// </summary>
        public void FetchScoresByRank(Action<JObject> callback, string rankingType, int rank, int range) {
            initData();
            data.Add("rankingType", rankingType);
            data.Add("rank", rank.ToString());
            data.Add("range", range.ToString());
            networkManager.PostRequest(networkManager.MURL(URL_FETCH), data, callback);
        }

        /// <summary>
        /// Uses the same endpoint as FetchScoresByRank, with username sent in place of rank.
        /// </summary>
        public void FetchScoresByUsername(Action<JObject> callback, string rankingType, string username, int range) {
            initData();
            data.Add("rankingType", rankingType);
            data.Add("username", username);
            data.Add("range", range.ToString());
            networkManager.PostRequest(networkManager.MURL(URL_FETCH), data, callback);
        }
    }
}
