/*
 * Holds one reusable field dictionary per request group and fills it with the identity fields
 * every request carries.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using Belritia.Network;
using Belritia.Social;

namespace WildWestSaga.Network {
    public class RequestsData : RequestsBase {

        /// <summary>
        /// Reused across calls. PostRequest serialises it before returning, so the next initData
        /// can clear it safely.
        /// </summary>
        protected Dictionary<string, string> data = new Dictionary<string, string>();
        public RequestsData(NetworkManager networkManager) : base(networkManager) {

        }

        protected void initData() {
            // Clearing first is required, because Dictionary.Add throws on a duplicate key from
            // the previous request.
            data.Clear();
            data.Add("id", PlayerInfo.GetId());
            // googleId is included only while the social service is connected, so otherwise the
            // server sees no such key.
            if(SocialManager.Instance.IsConnected) {
                data.Add("googleId", SocialManager.Instance.GetId());
            }

            data.Add("version", GameManager.VERSION.ToString());
            data.Add("platform", GameManager.Instance.progressData.Platform);
        }
    }
}
