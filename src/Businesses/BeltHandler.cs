using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Businesses
{
    /// <summary>
    /// The belt under the businesses: it shows the profit per second and moves while a business
    /// runs by itself.
    /// </summary>
    public class BeltHandler : MonoBehaviour
    {
        [SerializeField]
        private BusinessesManager businessesManager;
        [SerializeField]
        private Text profitText;
        [SerializeField]
        private GameObject movingBeltGo;

        public void updateBeltUI(bool moving)
        {
            movingBeltGo.SetActive(moving);
            profitText.text = "$ " + new InfiniteNumber(businessesManager.GetProfitsPerSecond()).ToStringMinimal("n2") + " /sec";
        }
    }
}
