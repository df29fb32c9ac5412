/*
 * Rebuilds a list of news items. Each call clears the children of a container, then creates one
 * prefab instance per entry and hands that entry's title and body to the instance's NewsHandler.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Profile
{
    public class NewsController : MonoBehaviour
    {

        #region Variables
        [SerializeField] private RectTransform parentT;
        [SerializeField] private GameObject newsPrefab;

        #endregion Variables

        #region PublicMethods

        /// <summary>
        /// Updates news in the news rectTransform with the new array
        /// </summary>
        public void UpdateNews(NewsContent[] newNews)
        {
            //destroy current news
            foreach (Transform child in parentT)
            {
                // Unity defers Destroy to the end of the frame, so the old items still sit under
                // parentT while the new ones are added.
                Destroy(child.gameObject);
            }

            //instantiate new
            for (int i = 0; i < newNews.Length; i++)
            {
                GameObject go = Instantiate(newsPrefab);
                go.transform.SetParent(parentT);
                go.transform.localScale = Vector3.one;

                go.GetComponent<NewsHandler>().UpdateNews(newNews[i].Title, newNews[i].Body);
            }
        }
        #endregion PublicMethods
    }
}
