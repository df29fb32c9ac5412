using WildWestSaga.Businesses;

namespace WildWestSaga
{
    /// <summary>
    /// Progress values that every script reads: the upgrade math variant in use, the active area
    /// and its business ids, the business names and the businesses of all areas.
    /// </summary>
    public static class GameProgressStatics
    {
        #region Variables
        /// <summary>
        /// Cities of one area (era), as AnalyticsController.Cities counts them: cities 0-59 are
        /// area 0, city 60 starts area 1.
        /// </summary>
        public const int CITIES_PER_AREA = 60;
        /// <summary>
        /// A gold reset costs this much per area: 10 gold into the first area, 20 into the second.
        /// </summary>
        private const int GOLD_RESET_COST_PER_AREA = 10;

        public static int UpgradeTypeIndex;
        /// <summary>
        /// Business ids of the active area, one per business slot.
        /// </summary>
        public static int[] ActiveBusinessIds;

        private static int activeArea;
        private static string[] businessNames;
        private static AllAreaBusinesses allAreaBusinesses;
        #endregion Variables

        #region PublicMethods
        public static void ChangeAreaData(int area, int[] businessIds)
        {
            activeArea = area;
            ActiveBusinessIds = businessIds;
        }

        public static void RegisterBusinessNames(string[] names)
        {
            businessNames = names;
        }

        public static void RegisterAllAreaBusinesses(AllAreaBusinesses areaBusinesses)
        {
            allAreaBusinesses = areaBusinesses;
        }

        public static int GetAreaIndex(int cityIndex)
        {
            return cityIndex / CITIES_PER_AREA;
        }

        public static int GetGoldCostOfReset(int cityIndex)
        {
            return (GetAreaIndex(cityIndex) + 1) * GOLD_RESET_COST_PER_AREA;
        }
        #endregion PublicMethods
    }
}
