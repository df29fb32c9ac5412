using System.IO;
using System.Linq;
using UnityEngine;
using WildWestSaga.Analytics;
using Xunit;

namespace Game.Tests
{
    public class AnalyticsTests
    {
        public AnalyticsTests()
        {
            // PlayerPrefs in their own folder, emptied per test, so each test starts as a new
            // install.
            System.Environment.SetEnvironmentVariable("PREFS_DIR", Path.Combine(Path.GetTempPath(), "analytics-tests"));
            PlayerPrefs.DeleteAll();
            EngineLoop.Reset();
        }

        static AnalyticsController start()
        {
            return new GameObject("Analytics").AddComponent<AnalyticsController>();
        }

        static string[] sent()
        {
            // Only the event name up to the first space is compared.
            return UnityEngine.Analytics.Analytics.Events.Select(e => e.name.Split(' ')[0]).ToArray();
        }

        [Fact]
        public void JumpOverThresholdsSendsOneEventEach()
        {
            // One jump of lifetime cash passes three thresholds and must send each of their
            // events.
            start().LifetimeCash(2e10, 1);

            Assert.Equal(new[] { "1-A01LC001", "1-A01LC002", "1-A01LC003" }, sent());
        }

        [Fact]
        public void MilestoneIsSentOncePerInstall()
        {
            start().LifetimeCash(2e10, 1);
            // Reset clears the sent events but keeps PlayerPrefs, as a restart of the same install
            // does.
            EngineLoop.Reset();

            AnalyticsController next = start();
            next.LifetimeCash(2e10, 1);
            next.LifetimeCash(2e12, 2);

            // The three milestones sent before the restart are not sent again; only the new fourth
            // is.
            Assert.Equal(new[] { "1-A02LC004" }, sent());
        }
    }
}
