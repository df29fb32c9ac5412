using UnityEngine;

namespace WildWestSaga.HeroicDeeds {
    /// <summary>
    /// The icon of every heroic deed, indexed by the value of its AchievementIds member.
    /// </summary>
    [CreateAssetMenu(menuName = "HeroicDeeds/HeroicDeedsIcons")]
    public class HeroicDeedsIcons : ScriptableObject {
        [Tooltip("One icon per deed, in AchievementIds order.")]
        public Sprite[] DeedsIcons = new Sprite[38];
    }
}
