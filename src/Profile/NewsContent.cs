using System;

namespace WildWestSaga.Profile
{
    /// <summary>
    /// One news entry as the server sends it at log-in.
    /// </summary>
    [Serializable]
    public class NewsContent
    {
        public string Title;
        public string Body;
    }
}
