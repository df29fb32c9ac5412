using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga.Network;
using WildWestSaga.Profile;

namespace WildWestSaga.ScriptManagers
{
    /// <summary>
    /// The profile screen: statistics, news and the family. The family screen's requests go to
    /// the server; the adapter stores the uid and parent from the answer before the screen is
    /// rechecked.
    /// </summary>
    public class ProfileManager : ManagerBase
    {
        [SerializeField] private StatisticsController statsCon;
        [SerializeField] private NewsController newsCon;
        [SerializeField] private ParentController parentCon;

        private PlayerRequests playerRequests;

        public override void Initialise()
        {
            parentCon.PlayerCheckEvent += onPlayerCheck;
            parentCon.PlayerSetParent += onPlayerSetParent;
        }

        /// <summary>
        /// The money statistics follow the money handler every frame.
        /// </summary>
        private void Update()
        {
            statsCon.UpdateMoney(moneyHandler);
        }

        public void SetPlayerRequests(PlayerRequests newPlayerRequests)
        {
            playerRequests = newPlayerRequests;
        }

        public void UpdateResetCount(int resetsCount)
        {
            statsCon.UpdateResetsCount(resetsCount);
        }

        public void UpdateUnlocksEarned(int unlocksEarned)
        {
            statsCon.UpdateUnlocksEarned(unlocksEarned);
        }

        public void UpdateNews(NewsContent[] news)
        {
            newsCon.UpdateNews(news);
        }

        private void onPlayerCheck()
        {
            playerRequests.Check((JObject response) => {
                parentCon.RecheckInfo();
            });
        }

        private void onPlayerSetParent(string newParentUid)
        {
            playerRequests.SetParent((JObject response) => {
                parentCon.RecheckInfo();
                parentCon.ShowParentConfirmation();
            }, newParentUid);
        }
    }
}
