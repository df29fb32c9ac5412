using System;
using UnityEngine;

namespace WildWestSaga.PopUp
{
    /// <summary>
    /// Shows the game's pop-ups. The button and fade methods change the general pop-up just shown;
    /// the change-username and voucher pop-ups are separate windows that stay under it.
    /// </summary>
    public class PopUpManager : MonoBehaviour
    {
        public static PopUpManager Instance { get; private set; }

        [SerializeField] private PopUpHandler popUp;
        [SerializeField] private PopUpHandler changeUsernamePopUp;
        [SerializeField] private PopUpHandler voucherPopUp;

        private void Awake()
        {
            Instance = this;
        }

        public PopUpHandler ShowPopUp(string message)
        {
            popUp.Show(null, null, string.Empty, message);
            return popUp;
        }

        public PopUpHandler ShowPopUp(Action onYes, string message)
        {
            popUp.Show(onYes, null, string.Empty, message);
            return popUp;
        }

        public PopUpHandler ShowPopUp(Action onYes, string title, string message)
        {
            popUp.Show(onYes, null, title, message);
            return popUp;
        }

        public PopUpHandler ShowPopUp(Action onYes, Action onNo, string message)
        {
            popUp.Show(onYes, onNo, string.Empty, message);
            return popUp;
        }

        public void HideYesButton()
        {
            popUp.HideYesButton();
        }

        public void HideNoButton()
        {
            popUp.HideNoButton();
        }

        public void ChangeYesButtonText(string newText)
        {
            popUp.ChangeYesButtonText(newText);
        }

        public void ChangeNoButtonText(string newText)
        {
            popUp.ChangeNoButtonText(newText);
        }

        public void ClosePopUp()
        {
            popUp.Close();
        }

        public void ShowMaintenancePopUp()
        {
            ShowPopUp(null, "Under maintenance", "The server is under maintenance. Please come back later!");
            HideYesButton();
            ChangeNoButtonText("OK");
        }

        /// <summary>
        /// Confirming does not close it: the caller closes it once the new username is accepted.
        /// </summary>
        public PopUpHandler ShowChangeUsernamePopUp(Action onConfirm, string title, string message)
        {
            changeUsernamePopUp.Show(onConfirm, null, title, message);
            return changeUsernamePopUp;
        }

        public void CloseChangeUsernamePopUp()
        {
            changeUsernamePopUp.Close();
        }

        /// <summary>
        /// Submitting closes it; the answer comes in the general pop-up.
        /// </summary>
        public PopUpHandler ShowVoucherPopUp(Action onSubmit, string title)
        {
            voucherPopUp.Show(() => { onSubmit(); voucherPopUp.Close(); }, null, title, string.Empty);
            return voucherPopUp;
        }
    }
}
