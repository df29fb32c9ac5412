using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga.Network;

namespace WildWestSaga
{
    /// <summary>
    /// The player's score is the number of cards owned. Each new score is shown in the statistics
    /// and submitted; the server answers with the player's rank.
    /// </summary>
    public class ScoreHandler : MonoBehaviour
    {
        [SerializeField] private Cards.CardsManager cardsMan;
        [SerializeField] private Profile.StatisticsController statsCon;

        private ScoreRequests scoreRequests;

        public int CurrentRank { get; private set; }

        public void Initialise(ScoreRequests newScoreRequests)
        {
            scoreRequests = newScoreRequests;
            ShowNewScore();
        }

        public void ShowNewScore()
        {
            double score = 0;
            foreach (int amount in cardsMan.CardAmounts)
            {
                score += amount;
            }
            statsCon.UpdateScore(score);
            scoreRequests.SubmitScore((JObject response) => {
                CurrentRank = response["rank"].ToObject<int>();
            }, score);
        }
    }
}
