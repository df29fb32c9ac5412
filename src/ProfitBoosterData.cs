/*
 * Holds booster state. The expiry adds BoosterDurationInTicks to the LastProfitSurgeTs tick stamp,
 * then adds ClicksToSpeedCooldown as seconds; for example, a 10-minute duration and 30 give the
 * surge time plus 10:30.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace WildWestSaga
{
    [Serializable]
    public class ProfitBoosterData
    {
        public int ClicksToSpeedCooldown;
        public long BoosterDurationInTicks;
        public long LastProfitSurgeTs;
        public bool IsBought;

        public DateTime GetExpirationDateTime()
        {
            DateTime expirationDate = new DateTime(LastProfitSurgeTs + BoosterDurationInTicks);
            expirationDate = expirationDate.AddSeconds(ClicksToSpeedCooldown);
            return expirationDate;
        }
    }
}
