using System;

namespace WildWestSaga.Ads
{
    /// <summary>
    /// Saved state of the ad (dancer) bonus.
    /// </summary>
    [Serializable]
    public class AdsData
    {
        /// <summary>
        /// UTC ticks at which the ad bonus ends; 0 when no ad was watched.
        /// </summary>
        public long AdExpirationTs;
    }
}
