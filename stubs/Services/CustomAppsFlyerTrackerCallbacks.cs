// Stand-in for the AppsFlyer attribution callbacks object. The game has no attribution here, so
// there is no instance: Instance stays null (and MathTypeIndex would be -1, none).
using UnityEngine;

public class CustomAppsFlyerTrackerCallbacks : MonoBehaviour
{
    public static CustomAppsFlyerTrackerCallbacks Instance { get; private set; }

    public int MathTypeIndex = -1;
}
