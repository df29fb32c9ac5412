using UnityEngine;

namespace Belritia.Utils
{
    /// <summary>
    /// Scene object that runs coroutines for plain classes.
    /// </summary>
    public class CoroutineUtil : MonoBehaviour
    {
        public static CoroutineUtil Instance { get; private set; }

        void Awake() {
            Instance = this;
        }
    }
}
