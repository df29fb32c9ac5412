using UnityEngine;

namespace WildWestSaga
{
    /// <summary>
    /// The EZ ("Wild") upgrader. Hidden until the EZ_Upgrader outlaw is hired, and hidden again by
    /// a town reset without gold.
    /// </summary>
    public class EZUpgradeHandler : MonoBehaviour
    {
        public void ShowHide(bool show)
        {
            gameObject.SetActive(show);
        }
    }
}
