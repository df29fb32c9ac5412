/*
 * Decides when to offer the rate pop-up and grants gold after the player goes to rate the game. A
 * saved counter, repeat, records how many times the pop-up has been shown, with -1 meaning the
 * player has rated. checkPopUp runs 30 s after start and after each game reset, and it schedules
 * showPopUp, which waits while other windows are open. Pressing rate marks the counter complete
 * and opens the store page, and the reward is given when the app regains focus.
 */
using UnityEngine;
using WildWestSaga.Pioneers;
using WildWestSaga.Businesses;
using CodeStage.AntiCheat.ObscuredTypes;
using GameAnalyticsSDK;
using WildWestSaga.WindowHandlers;
using WildWestSaga.ScriptManagers;

namespace WildWestSaga.RateGame
{
	public class RateGameHandler : MonoBehaviour
	{
		[SerializeField]
		private PioneersManager pionMan;
		[SerializeField]
		private BusinessesManager colman;
		[SerializeField]
		private RateGamePopUpHandler popUp;
		[SerializeField]
		private GameManager gm;
		[SerializeField]
		private ShopManager shopMan;

		private const string PREFS_NAME = "rateGame";
		private const int COMPLETED_STEP = -1;
		private const int DAYS_TO_REASK = 3;
		private const int RESET_INDEX_TO_ASK_RATE = 2;

		private int repeat;
		private bool showThanksOnReturn;
		private bool rewardGranted;

		private const int GOLD_TO_GIVE = 5;

		public bool IsCompleted
		{
			get
			{
				return repeat == COMPLETED_STEP;
			}
		}

		private void Start()
		{
			repeat = ObscuredPrefs.GetInt(PREFS_NAME, 0);
			popUp.RatePressedEvent += onRatePressed;
			gm.ResetEvent += onReset;
			scheduleCheck(30);
		}

		private void OnApplicationFocus(bool hasFocus)
		{
			if (hasFocus && showThanksOnReturn)
			{
				showThanksOnReturn = false;
				grantRateReward();
			}
		}

		private void grantRateReward()
		{
			// Prevents a second grant within the session; repeat at -1 keeps the pop-up from being
			// offered again.
			if (!rewardGranted)
			{
				rewardGranted = true;
				shopMan.GrantFreeGold(GOLD_TO_GIVE);
				popUp.ShowThankRatePopUp();
			}
		}

		private void scheduleCheck(int delay)
		{
			Invoke("checkPopUp", delay);
		}

		private void onRatePressed()
		{
			repeat = COMPLETED_STEP;
			ObscuredPrefs.SetInt(PREFS_NAME, repeat);
			Application.OpenURL("market://details?id=com.belritia.wildwestsaga");
			showThanksOnReturn = true;
		}

		/// <summary>
		/// The first offer needs CityIndex above 2. Later offers fire when (CityIndex + 1) / 10
		/// equals repeat, for example repeat 1 at CityIndex 9 and repeat 2 at CityIndex 19.
		/// </summary>
		private void checkPopUp()
		{
			if (repeat == 0)
			{
				if (pionMan.CurrentData.CityIndex > 2)
				{
					Invoke("showPopUp", 30);
				}
			}
			else if (repeat != COMPLETED_STEP && (pionMan.CurrentData.CityIndex + 1f) / 10f == repeat)
			{
				Invoke("showPopUp", 30);
			}
		}

		private void showPopUp()
		{
			if (WindowHandlerBase.HasOpenWindows())
			{
				Invoke("showPopUp", 10);
			}
			else
			{
				// The offer is counted and saved before it is displayed, so the same step is not
				// offered twice.
				repeat++;
				ObscuredPrefs.SetInt(PREFS_NAME, repeat);
				popUp.Show();
			}
		}

		private void onReset()
		{
			// Drops any pending check or pop-up, then re-evaluates against the state after the
			// reset.
			CancelInvoke();
			checkPopUp();
		}
	}
}
