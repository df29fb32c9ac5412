using UnityEngine;

namespace WildWestSaga.Tutorial
{
    /// <summary>
    /// Keeps which tutorials are done (saved with the progress) and stops the one showing.
    /// </summary>
    public class TutorialsManager : MonoBehaviour
    {
        public static TutorialsManager Instance { get; private set; }

        [Tooltip("One game object per tutorial, active while it shows.")]
        [SerializeField] private GameObject[] tutorials = new GameObject[0];

        private bool[] tutorialsDone;

        private void Awake()
        {
            Instance = this;
            // One flag per serialized tutorial, all false until SetTutorialsCompleted replaces the
            // array.
            tutorialsDone = new bool[tutorials.Length];
        }

        public void Stop()
        {
            for (int i = 0; i < tutorials.Length; i++)
            {
                tutorials[i].SetActive(false);
            }
        }

        public void SetTutorialsCompleted(bool[] done)
        {
            // Keeps the caller's array, not a copy, and its length need not match tutorials.
            tutorialsDone = done;
        }

        public bool[] GetTutorialsDone()
        {
            return tutorialsDone;
        }
    }
}
