// Stand-in for the Firebase Analytics service adapter: prints the events while CanLog.
using System.Linq;
using UnityEngine;

namespace Belritia.Analytics
{
    public class FirebaseAnalyticsAdapter
    {
        private static FirebaseAnalyticsAdapter instance;

        public static FirebaseAnalyticsAdapter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FirebaseAnalyticsAdapter();
                }
                return instance;
            }
        }

        public bool CanLog = true;

        public void LogEvent(string name, params FirebaseParameters[] parameters)
        {
            if (CanLog)
            {
                Debug.Log("Firebase event: " + name + " (" + string.Join(", ", parameters.Select(p => p.ToString())) + ")");
            }
        }

        public void LogEvent(string name, string parameterName, long value)
        {
            LogEvent(name, new FirebaseParameters(parameterName, value));
        }
    }
}
