/*
 * Switches among the four panels of the rate pop-up, keeping exactly one visible, and reports the
 * player's choices through events. Show opens the window on the question panel. Yes leads to the
 * go-rate panel and no to the comments panel, while rate only raises RatePressedEvent, which
 * RateGameHandler handles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.WindowHandlers;

namespace WildWestSaga.RateGame
{
	public class RateGamePopUpHandler : MonoBehaviour
	{
		[SerializeField]
		private GameObject ratePopUpGo;
		[SerializeField]
		private GameObject commentsPopUpGo;
		[SerializeField]
		private GameObject goRatePopUpGo;
		[SerializeField]
		private GameObject thankRatePopUpGo;

		public delegate void Action();
		public event Action NoPressedEvent;
		public event Action YesPressedEvent;
		public event Action RatePressedEvent;

		public void Show()
		{
			GetComponent<WindowHandlerBase>().Show();
			ratePopUpGo.SetActive(true);
			commentsPopUpGo.SetActive(false);
			goRatePopUpGo.SetActive(false);
			thankRatePopUpGo.SetActive(false);
        }

		public void ShowCommentsPopUp()
		{
			ratePopUpGo.SetActive(false);
			commentsPopUpGo.SetActive(true);
			goRatePopUpGo.SetActive(false);
			thankRatePopUpGo.SetActive(false);
		}

		public void ShowGoRatePopUp()
		{
			ratePopUpGo.SetActive(false);
			commentsPopUpGo.SetActive(false);
			goRatePopUpGo.SetActive(true);
			thankRatePopUpGo.SetActive(false);
		}

		public void ShowThankRatePopUp()
		{
			ratePopUpGo.SetActive(false);
			commentsPopUpGo.SetActive(false);
			goRatePopUpGo.SetActive(false);
			thankRatePopUpGo.SetActive(true);
		}

		/// <summary>
		/// The panel switches before listeners run, so a handler could replace the panel that is
		/// shown.
		/// </summary>
		public void YesPressed()
		{
			ShowGoRatePopUp();
			if (YesPressedEvent != null)
			{
				YesPressedEvent();
			}
		}

		public void NoPressed()
		{
			ShowCommentsPopUp();
			if (NoPressedEvent != null)
			{
				NoPressedEvent();
			}
		}

		/// <summary>
		/// No panel changes here; RateGameHandler shows the thank-you panel through
		/// ShowThankRatePopUp once the reward is granted.
		/// </summary>
		public void RatePressed()
		{
			if (RatePressedEvent != null)
			{
				RatePressedEvent();
			}
		}
	}
}
