namespace Belritia.Network
{
    /// <summary>
    /// Keeps the network manager that the request classes post through.
    /// </summary>
    public class RequestsBase
    {
        protected NetworkManager networkManager;

        public RequestsBase(NetworkManager newNetworkManager) {
            networkManager = newNetworkManager;
        }
    }
}
