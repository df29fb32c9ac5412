namespace Belritia.Network
{
    /// <summary>
    /// State of a NetworkManager: Waiting while a request is in flight.
    /// </summary>
    public enum NetworkState
    {
        Idle,
        Waiting,
        Done,
        Error
    }
}
