// Stand-in for the Steamworks SDK manager. The game does not run on Steam here, so there is no
// instance: Instance stays null.
namespace Belritia.SteamSDK
{
    public class SteamManager
    {
        public static SteamManager Instance { get; private set; }

        public bool steamEnabled { get; private set; }
    }
}
