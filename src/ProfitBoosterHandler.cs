using System;
using Achievements;
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga
{
    /// <summary>
    /// The piano. A tap on the ready piano doubles profits for an hour. After a played boost the
    /// piano cools down for two hours, counted from the expiry that ProfitBoosterData gives. A
    /// bought or granted boost (IsBought) and a tuned piano leave it ready once the boost ends.
    /// </summary>
    public class ProfitBoosterHandler : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action BoosterChangedEvent;

        #endregion

        private const int PLAY_SECONDS = 60 * 60;
        private const int COOLDOWN_SECONDS = 2 * 60 * 60;

        [SerializeField]
        private Text countdownText;

        private bool wasActive = false;

        public ProfitBoosterData Data { get; set; } = new ProfitBoosterData();

        public bool IsBoosterActive
        {
            get { return Data.GetExpirationDateTime() > DateTime.UtcNow; }
        }

        public bool IsBoosterReady
        {
            get { return !IsBoosterActive && (Data.IsBought || Data.GetExpirationDateTime().AddSeconds(COOLDOWN_SECONDS) <= DateTime.UtcNow); }
        }

        public float BoosterMultiplier
        {
            get { return IsBoosterActive ? 2 : 1; }
        }

        void Update()
        {
            UpdateCountdown();
        }

        /// <summary>
        /// Raises BoosterChangedEvent when the boost has started or ended since the last call.
        /// </summary>
        public void UpdateCountdown()
        {
            bool active = IsBoosterActive;
            if (active != wasActive)
            {
                wasActive = active;
                if (BoosterChangedEvent != null)
                {
                    BoosterChangedEvent();
                }
            }

            if (active)
            {
                countdownText.text = "x2 " + (Data.GetExpirationDateTime() - DateTime.UtcNow).ToString(@"hh\:mm\:ss");
            }
            else if (IsBoosterReady)
            {
                countdownText.text = "Play the piano!";
            }
            else
            {
                countdownText.text = "Tuning " + (Data.GetExpirationDateTime().AddSeconds(COOLDOWN_SECONDS) - DateTime.UtcNow).ToString(@"hh\:mm\:ss");
            }
        }

        /// <summary>
        /// The piano's tap; a tap that plays counts for the tap and piano deeds.
        /// </summary>
        public void PlayPiano()
        {
            if (IsBoosterReady)
            {
                ActivateBooster(PLAY_SECONDS, false);
                AchievementsManager.Instance.GetAchievement(AchievementIds.Tap_Achievements).IncrementByOne();
                AchievementsManager.Instance.GetAchievement(AchievementIds.Piano_Player).AddProgress(PLAY_SECONDS);
            }
        }

        public void MakeBoosterReady()
        {
            Data.IsBought = true;
        }

        /// <summary>
        /// A running boost is lengthened by the seconds; otherwise a new one starts now.
        /// </summary>
        public void ActivateBooster(int seconds, bool isBought)
        {
            if (IsBoosterActive)
            {
                Data.BoosterDurationInTicks += seconds * TimeSpan.TicksPerSecond;
            }
            else
            {
                Data.LastProfitSurgeTs = DateTime.UtcNow.Ticks;
                Data.BoosterDurationInTicks = seconds * TimeSpan.TicksPerSecond;
                Data.ClicksToSpeedCooldown = 0;
            }
            Data.IsBought = isBought;
            UpdateCountdown();
        }

        public void ResetProfitBooster()
        {
            Data = new ProfitBoosterData();
            UpdateCountdown();
        }
    }
}
