using System;
using UnityEngine;

namespace WildWestSaga
{
    /// <summary>
    /// The player's id, sent as "id" with every request: made once and kept in PlayerPrefs.
    /// </summary>
    public static class PlayerInfo
    {
        private const string ID_KEY = "PlayerId";

        public static string GetId()
        {
            if (!PlayerPrefs.HasKey(ID_KEY))
            {
                PlayerPrefs.SetString(ID_KEY, Guid.NewGuid().ToString("N"));
            }
            return PlayerPrefs.GetString(ID_KEY);
        }
    }
}
