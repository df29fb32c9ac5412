using UnityEngine;

namespace WildWestSaga.Outlaws {
    /// <summary>
    /// Display names of the businesses, indexed by business id.
    /// </summary>
    [CreateAssetMenu(menuName = "Outlaws/NameList")]
    public class NameList : ScriptableObject {
        public string[] Names;
    }
}
