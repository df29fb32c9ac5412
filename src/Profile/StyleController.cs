/*
 * Holds the current character style in a lazily created, process-wide instance and notifies
 * subscribers through ChangedStyleEvent whenever the style is set or toggled.
 */
using UnityEngine;

namespace WildWestSaga.Profile {
    public class StyleController
    {
        #region Variables
        private static StyleController instance;

        /// <summary>
        /// Holds the default value of Styles until SetStyle or InvertStyle runs.
        /// </summary>
        public Styles Style;

        public delegate void StyleAction(Styles newStyle);
        public event StyleAction ChangedStyleEvent;
        #endregion Variables

        #region Properties
        public static StyleController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StyleController();
                }
                return instance;
            }
        }
        #endregion Properties

        #region PublicMethods
        public void InvertStyle()
        {
            // Female becomes Male, and any other value becomes Female.
            Style = Style == Styles.Female ? Styles.Male : Styles.Female;
            if (ChangedStyleEvent != null)
                ChangedStyleEvent(Style);
        }

        public void SetStyle(Styles newStyle)
        {
            // The event is raised even when newStyle equals the current style.
            Style = newStyle;
            if (ChangedStyleEvent != null)
                ChangedStyleEvent(Style);
        }
        #endregion PublicMethods


    }
}
