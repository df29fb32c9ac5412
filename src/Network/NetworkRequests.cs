/*
 * Builds the three request groups around one shared adapter, so player, store and score calls all
 * go through the same encryption and reply handling.
 */
using Belritia.Network;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json.Linq;

namespace WildWestSaga.Network {
    public class NetworkRequests {

        public PlayerRequests RequestsPlayer;
        public StoreRequests RequestsStore;
        public ScoreRequests RequestsScore;

        public NetworkRequests(NetworkManagerAdapter newNetMan) {
            NetMan = newNetMan;
            RequestsPlayer = new PlayerRequests(NetMan);
            RequestsStore = new StoreRequests(NetMan);
            RequestsScore = new ScoreRequests(NetMan);
        }

        public NetworkManagerAdapter NetMan {
            get;
            private set;
        }
    }
}
