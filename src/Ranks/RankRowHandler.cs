using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Ranks
{
    /// <summary>
    /// One leaderboard row; the highlight marks the player's own row.
    /// </summary>
    public class RankRowHandler : MonoBehaviour
    {
        [SerializeField] private Text rankText;
        [SerializeField] private Text usernameText;
        [SerializeField] private Text scoreText;
        [SerializeField] private GameObject highlightBg;

        /// <summary>
        /// Public, so a row can be matched to a player by name.
        /// </summary>
        public string username;

        public void UpdatePlayerData(int rank, string newUsername, double score)
        {
            username = newUsername;
            rankText.text = rank.ToString();
            usernameText.text = newUsername;
            // "n0" rounds to a whole number with group separators: 1234567.8 shows as "1,234,568"
            // in en-US.
            scoreText.text = score.ToString("n0");
        }

        public void HighlightBg(bool highlight)
        {
            highlightBg.SetActive(highlight);
        }
    }
}
