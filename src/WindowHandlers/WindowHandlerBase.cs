using System.Collections.Generic;
using UnityEngine;

namespace WildWestSaga.WindowHandlers
{
    /// <summary>
    /// A UI window. Every shown window is tracked, so HasOpenWindows tells whether any is open and
    /// HideAll closes them all.
    /// </summary>
    public class WindowHandlerBase : MonoBehaviour
    {
        #region Events

        public delegate void Action();
        public event Action ShowWindowEvent;
        public event Action HideWindowEvent;

        #endregion

        private static readonly List<WindowHandlerBase> openWindows = new List<WindowHandlerBase>();

        public bool IsVisible
        {
            get { return openWindows.Contains(this); }
        }

        public virtual void Show()
        {
            if (!IsVisible)
            {
                openWindows.Add(this);
            }
            if (ShowWindowEvent != null)
            {
                ShowWindowEvent();
            }
        }

        /// <summary>
        /// HideWindowEvent is raised only when the window was showing.
        /// </summary>
        public virtual void Hide()
        {
            if (openWindows.Remove(this) && HideWindowEvent != null)
            {
                HideWindowEvent();
            }
        }

        /// <summary>
        /// Destroyed windows no longer count as open.
        /// </summary>
        public static bool HasOpenWindows()
        {
            openWindows.RemoveAll(window => window == null);
            return openWindows.Count > 0;
        }

        public static void HideAll()
        {
            openWindows.RemoveAll(window => window == null);
            foreach (WindowHandlerBase window in openWindows.ToArray())
            {
                window.Hide();
            }
        }
    }
}
