/*
 * Shows, once per second, an estimate of the time until a reset becomes possible at the current
 * profit rate. The result appears as a countdown, days, months, years, Infinity or Available.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Businesses;
using WildWestSaga.Pioneers;
using GameAnalyticsSDK;
using CodeStage.AntiCheat.ObscuredTypes;

namespace WildWestSaga
{
	public class ResetCounterHandler : MonoBehaviour
	{
		#region variables
		[SerializeField]
		private MoneyHandler moneyHandler;
		[SerializeField]
		private BusinessesManager colsMan;
		[SerializeField]
		private PioneersManager pionMan;
		[SerializeField]
		private Text showTimeTxt;

		private long lastCalculation;

		#endregion

		#region MonoBehaviour functions

		// Update is called once per frame
		void Update()
		{
			// lastCalculation starts at 0, so the first frame computes, and each run then holds
			// off the next one for a second.
			if (DateTime.UtcNow.Ticks > lastCalculation)
			{
				double profitsPerSecond = colsMan.GetProfitsPerSecond();
				double reqReset = pionMan.GetNeededPioneersForReset();
				double moneyAmount = moneyHandler.AreaProfits;
				double pioneerAmount = pionMan.AreaPioneers;
				// Time is the money still needed to reach the reset pioneer count, divided by the
				// profit rate. Zero profit gives Infinity (NaN when nothing is needed either), which
				// is caught below; a negative value means the target is already met.
				double time = Math.Ceiling((Math.Pow(444 * (reqReset + pioneerAmount), 2.2857) - Math.Pow(444 * pioneerAmount, 2.2857)) / profitsPerSecond);
				if (double.IsInfinity(time) || double.IsNaN(time))
				{
					showTimeTxt.text = "Infinity";
				}
				else if (time < 0)
				{
					showTimeTxt.text = "Available";
				}
				else
				{
					try
					{
						// FromSeconds throws OverflowException for values beyond what a TimeSpan
						// can hold; the handler below shows that as Infinity.
						TimeSpan t = TimeSpan.FromSeconds(time);
						// 4.125 days is 99 hours, the most a two-digit hour field can show; for
						// example, 90061 s appears as 25:01:01.
						if (t.TotalDays > 4.125)
						{
							if (t.TotalDays < 99)
							{
								showTimeTxt.text = Math.Truncate(t.TotalDays) + " Days";
							}
							else if (t.TotalDays < 365)
							{
								// Months are counted in 30-day blocks, so 200 days shows 6 Months.
								showTimeTxt.text = Math.Truncate(t.TotalDays / 30f) + " Months";
							}
							else
							{
								double years = t.TotalDays / 365f;
								if (years > 999)
								{
									showTimeTxt.text = "999+ Years";
								}
								else
								{
									showTimeTxt.text = Math.Truncate(years) + " Years";
								}
							}
						}
						else
						{
							showTimeTxt.text = string.Format("{0:00}:{1:00}:{2:00}", Math.Truncate(t.TotalHours), t.Minutes, t.Seconds);
						}
					}
					catch (OverflowException)
					{
						showTimeTxt.text = "Infinity";
					}
					catch (Exception e)
					{
						showTimeTxt.text = "Infinity";
						GameAnalytics.NewErrorEvent(GAErrorSeverity.Error, e.Message);
					}
				}
				lastCalculation = DateTime.UtcNow.Ticks + TimeSpan.TicksPerSecond;
			}
		}

		#endregion

	}

}
