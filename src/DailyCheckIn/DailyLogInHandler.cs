using System;
using UnityEngine;

namespace WildWestSaga.DailyCheckIn
{
    /// <summary>
    /// Watches the UTC date, so the daily reward is checked again at midnight, and shows whether
    /// today's reward is still to collect.
    /// </summary>
    public class DailyLogInHandler : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action EnableDailyEvent;

        #endregion

        [Tooltip("Shown while today's reward is not collected.")]
        [SerializeField]
        private GameObject notCollectedGo;

        private DateTime lastDate = DateTime.UtcNow.Date;

        /// <summary>
        /// GameManager calls it every frame and the engine sends it too; the event is raised once
        /// when the date changes.
        /// </summary>
        public void Update()
        {
            DateTime today = DateTime.UtcNow.Date;
            if (today != lastDate)
            {
                lastDate = today;
                if (EnableDailyEvent != null)
                {
                    EnableDailyEvent();
                }
            }
        }

        public void ChangeIsCollected(bool collected)
        {
            notCollectedGo.SetActive(!collected);
        }
    }
}
