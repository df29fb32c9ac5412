/*
 * Sends Unity Analytics custom events the first time tracked game counters reach fixed thresholds,
 * and tags each event with play time and days since first launch. Awake builds the two threshold
 * tables, loads or creates the first-launch timestamp and the play-time total, and then starts a
 * coroutine that adds to play time every few minutes. Each public tracker reads from ObscuredPrefs
 * how many thresholds it has already reported. It walks forward while the value reaches the next
 * threshold, sends one event per crossing and saves the new count, so a threshold reported once is
 * not sent again while that saved count remains. All trackers share the same preference helpers
 * and SendEvent.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

namespace WildWestSaga.Analytics
{
    public class AnalyticsController : MonoBehaviour
    {
        /// <summary>
        /// Minutes per play-time step: TicTok waits intervalMin * 60 seconds and then adds
        /// intervalMin, so a session shorter than one interval adds nothing.
        /// </summary>
        private int intervalMin = 2;
        /// <summary>
        /// UTC ticks of the first launch, loaded in GetInitTime and subtracted from the current
        /// ticks in SendEvent.
        /// </summary>
        private long initTimeTicks;
        private long curTime;
        /// <summary>
        /// Play time in whole minutes, continued from the saved total and saved after each tick.
        /// </summary>
        private int playingTimeMin;

        /// <summary>
        /// Thresholds for integer counts such as cards and tokens, built by TargetsLog.
        /// </summary>
        private int[] targetsLog;
        /// <summary>
        /// Thresholds 10^3, 10^6 and so on up to 10^303, for counters held as doubles.
        /// </summary>
        private double[] targets10Pow;

        /// <summary>
        /// The tables must exist before any tracker runs, and GetInitTime must run before SendEvent
        /// can report time values.
        /// </summary>
        private void Awake()
        {
            targetsLog = TargetsLog();
            targets10Pow = Targets10Pow();

            GetInitTime();

            StartCoroutine(TicTok());
        }

        /// <summary>
        /// iter is the number of powers of 1000 already reported. Example: with 1 stored and
        /// pioneers at 2.5e6, 2.5e6 &gt;= targets10Pow[1] = 1e6, so iter becomes 2 and the LTP02
        /// event is sent; 2.5e6 &lt; 1e9 ends the loop. A value that jumps past several thresholds
        /// sends one event for each in the same call.
        /// </summary>
        public void LifetimePioneers(double pioneers, int area)
        {
            int iter = GetPrefs("lifetimePionnersAnalytics");

            while (iter < targets10Pow.Length && pioneers >= targets10Pow[iter])
            {
                iter++;

                // iter is raised before the name is built, so the number in the name is the
                // exponent of the threshold just crossed divided by 3: 02 means 10^6.
                SendEvent("1-A" + area.ToString("D2") + "LTP" + iter.ToString("D2") + " lifetime pioneers power 3*" + iter + " at area " + area);

                // Saving inside the loop keeps the stored count equal to the number of events sent
                // so far.
                SetPrefs("lifetimePionnersAnalytics", iter);
            }
        }

        /// <summary>
        /// Same walk as LifetimePioneers with its own saved counter, so the two progress
        /// independently.
        /// </summary>
        public void SacrificedPioneers(double pioneers, int area)
        {
            int iter = GetPrefs("sacrificedPionnersAnalytics");

            while (iter < targets10Pow.Length && pioneers >= targets10Pow[iter])
            {
                iter++;

                SendEvent("1-A" + area.ToString("D2") + "SP" + iter.ToString("D2") + " sacrificed pioneers power 3*" + iter + " at area " + area);

                SetPrefs("sacrificedPionnersAnalytics", iter);
            }
        }

        /// <summary>
        /// The saved counter only grows, so a later drop in settlers never lowers it or sends an
        /// event again.
        /// </summary>
        public void CurrentSettlers(double settlers, int area)
        {
            int iter = GetPrefs("currentSettlersAnalytics");

            while (iter < targets10Pow.Length && settlers >= targets10Pow[iter])
            {
                iter++;

                SendEvent("1-A" + area.ToString("D2") + "CS" + iter.ToString("D2") + " current settlers power 3*" + iter + " at area " + area);

                SetPrefs("currentSettlersAnalytics", iter);
            }
        }

        public void LifetimeCash(double cash, int area)
        {
            int iter = GetPrefs("lifetimeCashAnalytics");

            while (iter < targets10Pow.Length && cash >= targets10Pow[iter])
            {
                iter++;

                // The step uses three digits here (001 to 101), where the pioneer and settler
                // names use two.
                SendEvent("1-A" + area.ToString("D2") + "LC" + iter.ToString("D3") + " lifetime cash power 3*" + iter + " at area " + area);

                SetPrefs("lifetimeCashAnalytics", iter);
            }
        }

        /// <summary>
        /// Areas hold 60 cities and every sixth city is a target. Example: city 125 gives area 3;
        /// from 0 stored, targets 6 to 120 pass and send 20 events, and 126 stops the loop. The
        /// area comes from the current city, so every event in one catch-up run carries that area.
        /// </summary>
        public void Cities(int city)
        {
            int area = (city / 60) + 1;
            int iter = GetPrefs("citiesAnalytics");

            int[] targets = TargetsImportantCities();

            while (iter < targets.Length && city >= targets[iter])
            {
                // Taken before iter is raised, so localcity runs from 1 to 10 and starts again
                // every 10 targets, which is every 60 cities.
                int localcity = (iter % 10) + 1;

                iter++;

                SendEvent("3-A" + area.ToString("D2") + "C" + localcity.ToString("D2") + " important city " + localcity + " at area " + area);

                SetPrefs("citiesAnalytics", iter);
            }
        }

        /// <summary>
        /// Unlike the pioneer trackers, the name carries the threshold value itself and iter rises
        /// after sending. Example: with 2 stored and 45 cards, 30 and 40 are sent as 4-ALLC00030
        /// and 4-ALLC00040, 50 stops the loop, and 4 is saved. D5 is a minimum width, so values
        /// from 100000 up print six digits.
        /// </summary>
        public void TotalCards(int cards)
        {
            int iter = GetPrefs("totalCardsAnalytics");

            while (iter < targetsLog.Length && cards >= targetsLog[iter])
            {
                SendEvent("4-ALLC" + targetsLog[iter].ToString("D5") + " total cards " + targetsLog[iter]);

                iter++;

                SetPrefs("totalCardsAnalytics", iter);
            }
        }

        /// <summary>
        /// Same walk as TotalCards with its own saved counter and prefix; none of the card trackers
        /// share progress.
        /// </summary>
        public void LowCards(int cards)
        {
            int iter = GetPrefs("lowCardsAnalytics");

            while (iter < targetsLog.Length && cards >= targetsLog[iter])
            {
                SendEvent("4-LOWC" + targetsLog[iter].ToString("D5") + " low cards " + targetsLog[iter]);

                iter++;

                SetPrefs("lowCardsAnalytics", iter);
            }
        }

        public void MediumCards(int cards)
        {
            int iter = GetPrefs("medCardsAnalytics");

            while (iter < targetsLog.Length && cards >= targetsLog[iter])
            {
                SendEvent("4-MEDC" + targetsLog[iter].ToString("D5") + " med cards " + targetsLog[iter]);

                iter++;

                SetPrefs("medCardsAnalytics", iter);
            }
        }

        public void HighCards(int cards)
        {
            int iter = GetPrefs("highCardsAnalytics");

            while (iter < targetsLog.Length && cards >= targetsLog[iter])
            {
                SendEvent("4-HC" + targetsLog[iter].ToString("D5") + " high cards " + targetsLog[iter]);

                iter++;

                SetPrefs("highCardsAnalytics", iter);
            }
        }

        public void LeaderCards(int cards)
        {
            int iter = GetPrefs("leaderCardsAnalytics");

            while (iter < targetsLog.Length && cards >= targetsLog[iter])
            {
                SendEvent("4-LDC" + targetsLog[iter].ToString("D5") + " leader cards " + targetsLog[iter]);

                iter++;

                SetPrefs("leaderCardsAnalytics", iter);
            }
        }

        public void TripleCards(int cards)
        {
            int iter = GetPrefs("tripleCardsAnalytics");

            while (iter < targetsLog.Length && cards >= targetsLog[iter])
            {
                SendEvent("4-TRC" + targetsLog[iter].ToString("D5") + " triple cards " + targetsLog[iter]);

                iter++;

                SetPrefs("tripleCardsAnalytics", iter);
            }
        }

        /// <summary>
        /// Gold is named tokens in the event text and uses the card thresholds, so the first event
        /// needs 10 spent.
        /// </summary>
        public void GoldSpent(int goldSpent)
        {
            int iter = GetPrefs("goldSpentAnalytics");

            while (iter < targetsLog.Length && goldSpent >= targetsLog[iter])
            {
                SendEvent("4-TOKSP" + targetsLog[iter].ToString("D5") + " tokens spent " + targetsLog[iter]);

                iter++;

                SetPrefs("goldSpentAnalytics", iter);
            }
        }

        public void GoldBought(int goldBought)
        {
            int iter = GetPrefs("goldBoughtAnalytics");

            while (iter < targetsLog.Length && goldBought >= targetsLog[iter])
            {
                SendEvent("4-PAY" + targetsLog[iter].ToString("D5") + " tokens bought " + targetsLog[iter]);

                iter++;

                SetPrefs("goldBoughtAnalytics", iter);
            }
        }

        /// <summary>
        /// Entry i is 10^(3(i+1)): index 0 is 1000 and index 100 is 1e303, which a double can still
        /// hold.
        /// </summary>
        private double[] Targets10Pow()
        {
            double[] res = new double[101];

            for (int i = 0; i < 101; i++)
            {
                res[i] = Math.Pow(10, 3 * (i + 1));
            }

            return res;
        }

        /// <summary>
        /// Stepped thresholds: 10-100 by 10, 200-1000 by 100, 1500-10000 by 500, 11000-20000 by
        /// 1000, 30000-100000 by 10000, 200000-1000000 by 100000, which fills 64 of the 80 slots.
        /// </summary>
        private int[] TargetsLog()
        {
            int[] res = new int[80];
            int iter = 0;

            for (int i = 10; i <= 100; i += 10)
            {
                res[iter] = i;
                iter++;
            }

            for (int i = 200; i <= 1000; i += 100)
            {
                res[iter] = i;
                iter++;
            }

            for (int i = 1500; i <= 10000; i += 500)
            {
                res[iter] = i;
                iter++;
            }

            for (int i = 11000; i <= 20000; i += 1000)
            {
                res[iter] = i;
                iter++;
            }

            for (int i = 30000; i <= 100000; i += 10000)
            {
                res[iter] = i;
                iter++;
            }

            for (int i = 200000; i <= 1000000; i += 100000)
            {
                res[iter] = i;
                iter++;
            }

            // Slot 64 is int.MaxValue, reachable only by a count equal to int.MaxValue.
            res[iter] = int.MaxValue;

            return res;
        }

        /// <summary>
        /// Targets 6, 12 and so on up to 606, ten for each 60-city area used by Cities.
        /// </summary>
        private int[] TargetsImportantCities()
        {
            int[] res = new int[101];

            for (int i = 0; i < 101; i++)
            {
                res[i] = (i + 1) * 6;
            }

            return res;
        }

        /// <summary>
        /// Days are rounded up, so part of a day counts as a whole one: 30 hours is 1.25 days and
        /// sends 2, while zero elapsed time sends 0. Public, so other classes can send their own
        /// names with the same two parameters.
        /// </summary>
        public void SendEvent(string name)
        {
            TimeSpan difference = new TimeSpan(DateTime.UtcNow.Ticks - initTimeTicks);
            int daysSinceInstall = Mathf.CeilToInt((float)difference.TotalDays);

            UnityEngine.Analytics.Analytics.CustomEvent(name, new Dictionary<string, object> {
                { "playingTime", playingTimeMin },
                { "daysFromInstall", daysSinceInstall }
            });
        }

        /// <summary>
        /// The first-launch ticks are stored as a string because the int prefs cannot hold a long;
        /// on a first run the value is written and then read back.
        /// </summary>
        private void GetInitTime()
        {
            if (!HasKey("initTimeAnalytics"))
            {
                SetPrefs("initTimeAnalytics", DateTime.UtcNow.Ticks.ToString());
            }

            initTimeTicks = long.Parse(GetPrefsString("initTimeAnalytics"));

            if (!HasKey("playingTimeAnalytics"))
            {
                SetPrefs("playingTimeAnalytics", 0);
            }

            playingTimeMin = GetPrefs("playingTimeAnalytics");
        }

        /// <summary>
        /// Runs for the life of the component. WaitForSeconds uses scaled time, so a Time.timeScale
        /// of 0 stops play time from growing.
        /// </summary>
        IEnumerator TicTok()
        {
            while (true)
            {
                yield return new WaitForSeconds(intervalMin * 60);
                playingTimeMin += intervalMin;
                SetPrefs("playingTimeAnalytics", playingTimeMin);
            }
        }

        /// <summary>
        /// A missing key reads as 0, so every tracker starts at its first threshold.
        /// </summary>
        private int GetPrefs(string name)
        {
            return ObscuredPrefs.GetInt(name, 0);
        }

        private string GetPrefsString(string name)
        {
            return ObscuredPrefs.GetString(name, "0");
        }

        private void SetPrefs(string name, int val)
        {
            ObscuredPrefs.SetInt(name, val);
        }

        private void SetPrefs(string name, string val)
        {
            ObscuredPrefs.SetString(name, val);
        }

        private bool HasKey(string name)
        {
            return ObscuredPrefs.HasKey(name);
        }
    }
}
