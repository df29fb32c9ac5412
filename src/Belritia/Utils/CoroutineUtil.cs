using UnityEngine;

namespace Belritia.Utils
{
    /// <summary>
    /// Scene object that runs coroutines for plain classes. Made on first use when the scene has
    /// none.
    /// </summary>
    public class CoroutineUtil : MonoBehaviour
    {
        private static CoroutineUtil instance;

        public static CoroutineUtil Instance {
            get {
                if(instance == null) {
                    instance = new GameObject("CoroutineUtil").AddComponent<CoroutineUtil>();
                }
                return instance;
            }
        }

        void Awake() {
            instance = this;
        }
    }
}
