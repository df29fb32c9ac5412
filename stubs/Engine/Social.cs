// Stand-in for UnityEngine.Social: no platform user is signed in here.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class NoUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get { return false; } }
        }

        public static SocialPlatforms.ILocalUser localUser { get; } = new NoUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
    }
}
