using System;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.PopUp
{
    /// <summary>
    /// One pop-up window. Yes runs the yes callback; No runs the no callback, or closes the pop-up
    /// when there is none. A click on the fade or Escape counts as No unless disabled. The button
    /// texts are kept between pop-ups; each Show makes both buttons visible again.
    /// </summary>
    public class PopUpHandler : MonoBehaviour
    {
        [SerializeField] private Text titleText;
        [SerializeField] private Text messageText;
        [SerializeField] private GameObject yesBtn;
        [SerializeField] private GameObject noBtn;
        [SerializeField] private Text yesBtnText;
        [SerializeField] private Text noBtnText;

        private Action onYes;
        private Action onNo;
        private bool clickOnFade;
        private bool keyboardInput;
        // Escape is read only from the frame after Show, so the key that opened a pop-up does not
        // close it.
        private bool keyArmed;

        public void Show(Action newOnYes, Action newOnNo, string title, string message)
        {
            onYes = newOnYes;
            onNo = newOnNo;
            titleText.text = title;
            messageText.text = message;
            yesBtn.SetActive(true);
            noBtn.SetActive(true);
            clickOnFade = true;
            keyboardInput = true;
            keyArmed = false;
            GetComponent<WindowHandlerBase>().Show();
        }

        public void Close()
        {
            GetComponent<WindowHandlerBase>().Hide();
        }

        public void HideYesButton()
        {
            yesBtn.SetActive(false);
        }

        public void HideNoButton()
        {
            noBtn.SetActive(false);
        }

        public void ChangeYesButtonText(string newText)
        {
            yesBtnText.text = newText;
        }

        public void ChangeNoButtonText(string newText)
        {
            noBtnText.text = newText;
        }

        public void DisableClickOnFade()
        {
            clickOnFade = false;
        }

        public void DisableKeyboardInput()
        {
            keyboardInput = false;
        }

        public void YesPressed()
        {
            if (onYes != null)
            {
                onYes();
            }
        }

        public void NoPressed()
        {
            if (onNo != null)
            {
                onNo();
            }
            else
            {
                Close();
            }
        }

        public void FadeClicked()
        {
            if (clickOnFade)
            {
                NoPressed();
            }
        }

        /// <summary>
        /// Late, so that other scripts' Update in the same frame still see the pop-up open.
        /// </summary>
        private void LateUpdate()
        {
            if (keyboardInput && keyArmed && Input.GetKeyUp(KeyCode.Escape))
            {
                NoPressed();
            }
            keyArmed = true;
        }
    }
}
