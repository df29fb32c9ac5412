using UnityEngine;
using UnityEngine.UI;

namespace WildWestSaga.Businesses
{
    /// <summary>
    /// The chosen step of the level-up buttons: one level, ten, a hundred or as many as the cash
    /// pays for.
    /// </summary>
    public class LevelUpSetsHandler : MonoBehaviour
    {
        public enum LevelUpSet
        {
            One,
            Ten,
            Hundred,
            Max
        }

        private static readonly string[] LABELS = { "x1", "x10", "x100", "Max" };

        [SerializeField]
        private Text setText;

        private LevelUpSet set;

        public LevelUpSet Set
        {
            get { return set; }
            set
            {
                set = value;
                setText.text = LABELS[(int)set];
            }
        }

        /// <summary>
        /// The set button: x1, x10, x100, Max, then x1 again.
        /// </summary>
        public void NextSet()
        {
            Set = (LevelUpSet)(((int)set + 1) % LABELS.Length);
        }
    }
}
