// Stand-in for the platform sign-in service (Google Play Games) behind Belritia.Social.SocialManager.
// Not connected until Connect, which signs in at once with a local id kept in PlayerPrefs.
using System;
using UnityEngine;

namespace Belritia.Social
{
    public class SocialManager
    {
        private const string LOCAL_ID_KEY = "SocialLocalId";
        private static SocialManager instance;

        public static SocialManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SocialManager();
                }
                return instance;
            }
        }

        public bool IsConnected { get; private set; }

        public string GetId()
        {
            return PlayerPrefs.GetString(LOCAL_ID_KEY);
        }

        public void Connect(Action<bool> onDone)
        {
            if (!PlayerPrefs.HasKey(LOCAL_ID_KEY))
            {
                PlayerPrefs.SetString(LOCAL_ID_KEY, "local-" + Guid.NewGuid().ToString("N"));
            }
            IsConnected = true;
            Debug.Log("Social: signed in as " + GetId());
            if (onDone != null)
            {
                onDone(true);
            }
        }

        public void Disconnect()
        {
            IsConnected = false;
            Debug.Log("Social: signed out");
        }
    }
}
