/*
 * Fills one news item's title and body texts; NewsController calls it once per entry right after
 * instantiating the item prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Profile
{
    public class NewsHandler : MonoBehaviour
    {
        #region Variables
        [SerializeField] private Text titleText;
        [SerializeField] private Text bodyText;
        #endregion Variables

        #region PublicMethods
        public void UpdateNews(string title, string body)
        {
            titleText.text = title;
            bodyText.text = body;
        }

        #endregion PublicMethods
    }    
}
