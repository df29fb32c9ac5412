using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga.Profile;

namespace WildWestSaga.SaveLoadData
{
    /// <summary>
    /// Game data that the server sends: the news, the map names, the maps with their cities and
    /// the card paths. SaveState keeps it in PlayerPrefs; the first use of Instance reads it back.
    /// A card path ends with the card's quality folder and its id, e.g. "Special/12" or
    /// "cards/Special/12.png".
    /// </summary>
    public class GameDataHandler
    {
        #region Variables
        private const string PREFS_KEY = "gameData";
        private static GameDataHandler instance;

        public NewsContent[] News = new NewsContent[0];

        [JsonProperty] private string[] mapNames = new string[0];
        /// <summary>
        /// City names by map name.
        /// </summary>
        [JsonProperty] private Dictionary<string, string[]> mapCities = new Dictionary<string, string[]>();
        [JsonProperty] private string[] cardPaths = new string[0];
        #endregion Variables

        #region Properties
        public static GameDataHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameDataHandler();
                    if (PlayerPrefs.HasKey(PREFS_KEY))
                    {
                        JsonConvert.PopulateObject(PlayerPrefs.GetString(PREFS_KEY), instance);
                    }
                }
                return instance;
            }
        }
        #endregion Properties

        private GameDataHandler()
        {
        }

        #region PublicMethods
        public void SaveState()
        {
            PlayerPrefs.SetString(PREFS_KEY, JsonConvert.SerializeObject(this));
        }

        /// <summary>
        /// Stores one map: { "name": ..., "cities": [ ... ] }.
        /// </summary>
        public void SetMapNCities(JToken map)
        {
            mapCities[(string)map["name"]] = map["cities"].ToObject<string[]>();
        }

        public void SetMapNames(JToken[] maps)
        {
            mapNames = Array.ConvertAll(maps, map => (string)map);
        }

        public int GetMapsLength()
        {
            return mapNames.Length;
        }

        public void SetCardPaths(JToken cards)
        {
            cardPaths = cards.ToObject<string[]>();
        }

        public int[] GetCardIds()
        {
            return Array.ConvertAll(cardPaths, getCardId);
        }

        public List<int> GetCardIds(CardQualityType quality)
        {
            List<int> ids = new List<int>();
            foreach (string path in cardPaths)
            {
                if (getCardQuality(path) == quality)
                {
                    ids.Add(getCardId(path));
                }
            }
            return ids;
        }
        #endregion PublicMethods

        private static int getCardId(string path)
        {
            return int.Parse(Path.GetFileNameWithoutExtension(path));
        }

        private static CardQualityType getCardQuality(string path)
        {
            string[] folders = path.Split('/');
            return (CardQualityType)Enum.Parse(typeof(CardQualityType), folders[folders.Length - 2], true);
        }
    }
}
