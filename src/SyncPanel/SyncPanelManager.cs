using System;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.SaveLoadData;

namespace WildWestSaga.SyncPanel
{
    /// <summary>
    /// Compares the local progress with the cloud copy; the player keeps one of them. Without a
    /// cloud copy only the local one can be kept.
    /// </summary>
    public class SyncPanelManager : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action KeepLocalEvent;
        public event Action KeepCloudEvent;

        #endregion

        [SerializeField] private Text localStatusText;
        [SerializeField] private Text cloudStatusText;
        [SerializeField] private GameObject keepCloudBtn;

        public void UpdateSyncStatuses(ProgressDataHandler local, ProgressDataHandler cloud)
        {
            localStatusText.text = getStatus(local);
            // Only the cloud copy may be null; getStatus needs a local copy.
            if (cloud != null)
            {
                cloudStatusText.text = getStatus(cloud);
            }
            else
            {
                cloudStatusText.text = "No cloud save";
            }
            // Hidden without a cloud copy, so the button cannot keep a missing save.
            keepCloudBtn.SetActive(cloud != null);
        }

        public void KeepLocal()
        {
            // With no subscriber, nothing happens.
            if (KeepLocalEvent != null)
            {
                KeepLocalEvent();
            }
        }

        public void KeepCloud()
        {
            if (KeepCloudEvent != null)
            {
                KeepCloudEvent();
            }
        }

        private string getStatus(ProgressDataHandler data)
        {
            // lastSaveTs holds UTC ticks, so it is marked UTC and shown without conversion.
            return "Resets: " + data.resets
                + "\nPioneers: " + new InfiniteNumber(data.pioneers).ToStringMinimal("n2")
                + "\nGold: " + data.gold
                + "\nSaved: " + new DateTime(data.lastSaveTs, DateTimeKind.Utc).ToString("yyyy-MM-dd HH:mm") + " UTC";
        }
    }
}
